/*
 * Holds one row of a report on additional charge movements. Every column is a string, including
 * the quantities and the date, so any sorting or arithmetic on them needs parsing first.
 */
namespace NorriVo.Core.Entidades
{
    public class eInformeDeMovimientosDeCobrosAdicionales
    {
        public string Identificacion { get; set; }
        public string Sucursal { get; set; }
        public string Nro { get; set; }
        public string Detalle { get; set; }
        public string Tipo { get; set; }
        public string Descripcion { get; set; }
        public string Cantidad { get; set; }
        public string CantidadFinal { get; set; }
        public string Fecha { get; set; }
        public string Usuario { get; set; }
    }
}
