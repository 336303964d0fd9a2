/*
 * Carries one plan's type, name, purchase, start and expiry dates and its cost. The three DateTime
 * values are non-nullable and read as DateTime.MinValue when never set.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class ePlanVigenteClienteParaContrato
    {
        public string strTipoPlan { get; set; }
        public string strNombrePlan { get; set; }
        public DateTime dtmFechaCompraPlan { get; set; }
        public DateTime dtmFechaInicioPlan { get; set; }
        public DateTime dtmFechaVencimientoPlan { get; set; }
        public double dblCostoPlan { get; set; }
    }
}
