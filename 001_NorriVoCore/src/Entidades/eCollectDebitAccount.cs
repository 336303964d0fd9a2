/*
 * Holds a client id, an invoice number and two expiration dates, the second one named for the
 * inscription case.
 */
using System;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eCollectDebitAccount
    {
        public string clientID { get; set; }
        public int numberInvoice { get; set; }
        public DateTime expirationDate { get; set; }
        public DateTime expirationDateWithInscription { get; set; }
    }
}
