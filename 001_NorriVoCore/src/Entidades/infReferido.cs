/*
 * Describes one referral record, with every value, the date included, held as a string.
 */
namespace NorriVo.Core.Entidades
{
    public class infReferido
    {
        public string identificacion { get; set; }
        public string referente { get; set; }
        public string referido { get; set; }
        public string correoreferido { get; set; }
        public string codigoreferido { get; set; }
        /// <summary>
        /// fecha is a string, so its date format is set by whoever fills it.
        /// </summary>
        public string fecha { get; set; }
        public string referidoExitoso { get; set; }
        public string afiliacionreferido { get; set; }
    }
}
