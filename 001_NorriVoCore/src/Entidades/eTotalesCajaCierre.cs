/*
 * Totals for closing a cash register: the sums of invoices, credit notes and abonados are plain
 * doubles, while the opening, closing, cash, other, expense and income totals are nullable.
 */
namespace NorriVo.Core.Entidades
{
    public class eTotalesCajaCierre
    {
        public double sumaFactura { get; set; }
        public double sumaNotasCredito { get; set; }
        public double sumaAbonados { get; set; }
        public double? totalCierreCaja { get; set; }
        public double? totalAperturaCaja { get; set; }
        public double? totalEfectivoApertura { get; set; }
        public double? totalEfectivoCierre { get; set; }
        public double? totalOtrosCierre { get; set; }
        public double? sumaEgresos { get; set; }
        public double? sumaIngresos { get; set; }
    }
}
