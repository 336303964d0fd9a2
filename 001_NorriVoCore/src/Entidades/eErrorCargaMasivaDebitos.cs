/*
 * One error line with NumeroLinea, Identificacion, Nombre, Error, rpta and cantidad. All are
 * strings, including the ones that look numeric.
 */
namespace NorriVo.Core.Entidades
{
    public class eErrorCargaMasivaDebitos
    {
        public string NumeroLinea { get; set; }
        public string Identificacion { get; set; }
        public string Nombre { get; set; }
        public string Error { get; set; }
        public string rpta { get; set; }
        public string cantidad { get; set; }
    }
}
