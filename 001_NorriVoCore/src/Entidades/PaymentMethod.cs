/*
 * Maps a numeric mp_id to its text mp_descripcion and holds nothing else.
 */
namespace NorriVo.Core.Entidades
{
    public class PaymentMethod
    {

        public int mp_id { get; set; }

        public string mp_descripcion { get; set; }
    }
}
