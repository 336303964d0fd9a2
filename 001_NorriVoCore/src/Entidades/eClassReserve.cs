/*
 * Data for one class reservation. Nearly every field, including the ids, dates and gym code, is a
 * string; only cdplusu is an int, so callers must parse the other values themselves.
 */
namespace NorriVo.Core.Entidades
{
    public class eClassReserve
    {
        public string SheduleId { get; set;}
        public string ClassId { get; set; }
        public string identify { get; set; }
        public string StartDate { get; set; }
        public string cdgimnasio { get; set; }
        public string intensity { get; set; }
        public string endDate { get; set; }
        public string ClassName { get; set; }
        public string Date { get; set; }
        public string Ubication { get; set; }
        public int cdplusu { get; set; }
        public string PlanType { get; set; }
    }
}
