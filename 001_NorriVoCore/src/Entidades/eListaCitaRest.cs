/*
 * Holds one appointment's employee and patient ids, date, start and end times, company and branch,
 * with every field a string, plus an error text.
 */
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eListaCitaRest
    {
        public string strIdentificacionEmpleado { get; set; }
        public string strIdentificacionPaciente { get; set; }
        public string datFechaCita { get; set; }
        public string timHoraInicialCita { get; set; }
        public string timHoraFinalCita { get; set; }
        public string intEmpresa { get; set; }
        public string intIdSucursal { get; set; }
        public string error { get; set; }
    }
}
