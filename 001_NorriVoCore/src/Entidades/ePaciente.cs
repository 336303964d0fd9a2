/*
 * Patient summary where only Apto is typed; the date and the other values are strings.
 */
namespace NorriVo.Core.Entidades
{
    public class ePaciente
    {
        public string FechaCita { get; set; }
        public string Disentimiento { get; set; }
        public string Atendida { get; set; }
        public bool Apto { get; set; }
    }
}
