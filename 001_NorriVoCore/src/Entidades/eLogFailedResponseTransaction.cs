/*
 * Holds a log row for a failed payment gateway response: gateway id and name, date, description,
 * the raw data received, the client, and nullable gym and branch ids.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class eLogFailedResponseTransaction
    {
        public int logFailedResponseTransactionID { get; set; }
        public int? paymenGatewayID { get; set; }
        public string paymentGatewayName { get; set; }
        public DateTime date { get; set; }
        public string description { get; set; }
        public string dataReceived { get; set; }
        public int? cdgimnasio { get; set; }
        public string clientID { get; set; }
        public int? branchID { get; set; }
    }
}
