/*
 * Carries report filters: a gym, a branch, a client id, a date range, and three independent flags
 * for money bag, invoiced and unbilled entries. Each flag is false unless set.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eSubscriberRptOptions
    {
        public int cdgimnasio { get; set; }
        public DateTime dateFrom { get; set; }
        public DateTime dateTo { get; set; }
        public string idClient { get; set; }
        public bool blnMoneyBag { get; set; }
        public bool blnInvoiced { get; set; }
        public bool blnUnbilled { get; set; }
        public int idBranch { get; set; }
    }
}
