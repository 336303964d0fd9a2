/*
 * Carries a date, a time and an email together, all as plain strings.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{ 
    public class eAgendaCita
    {
        public string Fecha { get; set; }
        public string Hora { get; set; }
        public string Email { get; set; }
    }
}
