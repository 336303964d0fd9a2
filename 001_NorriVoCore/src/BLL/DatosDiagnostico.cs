/*
 * Links a Diagnostico and Consulta to employee and patient identifications, with description and
 * note text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosDiagnostico
    {
        public int Diagnostico { get; set; }
        public int Consulta { get; set; }
        public string identificacionEmpleado { get; set; }
        public string identificacionPaciente { get; set; }
        public string descripcionDiagnostico { get; set; }
        public string notadiagnostico { get; set; }
    }
}
