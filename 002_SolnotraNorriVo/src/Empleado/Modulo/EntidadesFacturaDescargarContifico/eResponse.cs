/*
 * Result record with a message, a document id, an integer HTTP status and a state.
 */
namespace Solnotra.NorriVo.Empleado.Modulo.EntidadesFacturaDescargarContifico
{
    public class eResponse
    {
        public string Message { get; set; }
        public string DocumentId { get; set; }
        public int RespuestaHTTP { get; set; }
        public string state { get; set; }
    }
}
