/*
 * One error row from a bulk client load; the line number, the count and every other field are
 * strings.
 */
namespace NorriVo.Core.Entidades
{
    public class eErrorCargaMasivaCliente
    {
        public string NumeroLinea { get; set; }
        public string Identificacion { get; set; }
        public string Nombre { get; set; }
        public string Error { get; set; }
        public string rpta { get; set; }
        public string cantidad { get; set; }
    }
}
