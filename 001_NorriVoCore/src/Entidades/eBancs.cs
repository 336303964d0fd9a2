/*
 * Bank name and code pair, both held as strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eBancs
    {
        public string nombre { get; set; }
        public string codigo { get; set; }
    }
}
