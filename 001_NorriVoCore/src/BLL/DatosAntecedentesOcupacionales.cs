/*
 * Property bag linking an AntecedenteOcupacional and IdConsulta to employee and patient
 * identifications, with description, observation and note text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosAntecedentesOcupacionales
    {
        public int AntecedenteOcupacional { get; set; }
        public string DescripcionAO { get; set; }
        public int IdConsulta { get; set; }
        public string IdentificacionEmpleado { get; set; }
        public string IdentificacionPaciente { get; set; }
        public string ObservacionAO { get; set; }
        public string NotaAO { get; set; }
    }
}
