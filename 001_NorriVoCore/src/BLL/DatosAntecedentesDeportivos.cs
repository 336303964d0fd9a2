/*
 * Property bag linking an AntecedenteDeportivo and IdConsulta to employee and patient
 * identifications, with description, observation and note text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosAntecedentesDeportivos
    {
        public int AntecedenteDeportivo { get; set; }
        public string DescripcionAD { get; set; }
        public int IdConsulta { get; set; }
        public string IdentificacionEmpleado { get; set; }
        public string IdentificacionPaciente { get; set; }
        public string ObservacionAD { get; set; }
        public string NotaAD { get; set; }
    }
}
