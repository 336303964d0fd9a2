/*
 * Pairs a cash total with a payment method name and a type string.
 */
namespace NorriVo.Core.Entidades
{
    public class eTotalEgresosIngresosCaja
    {
        public double valor { get; set; }
        public string methodPaymentName { get; set; }
        public string tipo { get; set; }
    }
}
