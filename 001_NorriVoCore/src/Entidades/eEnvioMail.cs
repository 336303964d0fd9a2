/*
 * Result holder with Description, error and codigoAleatorio strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eEnvioMail
    {
        public string Description { get; set; }
        public string error { get; set; }
        public string codigoAleatorio { get; set; }
    }
}
