/*
 * Value of one perform field for one appointment, kept as text whatever the field's kind, together
 * with an isEdit flag.
 */
namespace NorriVo.Core.Entidades
{
    public class ePerformFieldsDetail
    {

        public int performFieldDetailId { get; set; }

        public int cdgimnasio { get; set; }

        public int appointmentId { get; set; }

        public int FK_performFieldId { get; set; }

        public string value { get; set; }

        public bool isEdit { get; set; }
    }
}
