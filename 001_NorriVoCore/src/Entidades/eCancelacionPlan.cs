/*
 * Record of one plan cancellation, with its date and time held as two separate strings and an int
 * id that defaults to 0 when unset.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCancelacionPlan
    {
        public string identificacion { get; set; }
        public string nombre { get; set; }
        public string tipo { get; set; }
        public string motivo { get; set; }
        public string fechaCancela { get; set; }
        public string horaCancela { get; set; }
        public int idCancelacion { get; set; }
    }
}
