/*
 * Holds a log row for one PayU API call: the raw and converted responses, the method, the
 * reference and the gym id.
 */
namespace NorriVo.Core.Entidades
{
    public class eLogApiPAYU
    {
        public int logApiPAYUID { get; set; }
        public string responseApi { get; set; }
        public string responseConvertion { get; set; }
        public string method { get; set; }
        public string reference { get; set; }
        public int cdgimnasio { get; set; }
    }
}
