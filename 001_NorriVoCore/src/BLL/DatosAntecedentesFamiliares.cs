/*
 * Property bag linking an AntecedenteFamiliar and IdConsulta to employee and patient
 * identifications, with description, observation and note text.
 */
namespace NorriVo.Core.BLL
{
    public class DatosAntecedentesFamiliares
    {
        public int AntecedenteFamiliar { get; set; }
        public string DescripcionAF { get; set; }
        public int IdConsulta { get; set; }
        public string IdentificacionEmpleado { get; set; }
        public string IdentificacionPaciente { get; set; }
        public string ObservacionAF { get; set; }
        public string NotaAF { get; set; }
    }
}
