/*
 * Carries a patient's identification, given name and two surnames as separate strings, with no
 * logic.
 */
namespace NorriVo.Core.Entidades
{
    public class PacienteDTO
    {
        public string identificacionPaciente { get; set; }
        public string nombrePaciente { get; set; }
        public string primerApellidoPaciente { get; set; }
        public string segundoApellidoPaciente { get; set; }
    }
}
