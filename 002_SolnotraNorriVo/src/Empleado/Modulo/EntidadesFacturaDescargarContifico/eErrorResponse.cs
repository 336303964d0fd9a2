/*
 * Holds a single error message text in mensaje.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class eErrorResponse
    {
        public string mensaje { get; set; }
    }
}
