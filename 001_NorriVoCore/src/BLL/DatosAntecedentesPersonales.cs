/*
 * Property bag linking an AntecedentePersonal and IdConsulta to employee and patient
 * identifications, with description, observation and note text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosAntecedentesPersonales
    {
        public int AntecedentePersonal { get; set; }
        public string DescripcionAP { get; set; }
        public int IdConsulta { get; set; }
        public string IdentificacionEmpleado { get; set; }
        public string IdentificacionPaciente { get; set; }
        public string ObservacionAP { get; set; }
        public string NotaAP { get; set; }
    }
}
