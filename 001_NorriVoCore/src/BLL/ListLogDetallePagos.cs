/*
 * Holds one payment log detail entry as three string values.
 */
namespace NorriVo.Core.BLL
{
    public class ListLogDetallePagos
    {
        public string Fecha { get; set; }
        public string Estado { get; set; }
        public string Descripcion { get; set; }
    }
}
