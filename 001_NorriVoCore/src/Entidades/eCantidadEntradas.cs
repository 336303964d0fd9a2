/*
 * Carries an int intHora, an int intCantEntradas and an strError string for one row.
 */
namespace NorriVo.Core.Entidades
{
    public class eCantidadEntradas
    {
        public int intHora { get; set; }
        public int intCantEntradas { get; set; }
        public string strError { get; set; }
    }
}
