/*
 * Flat record for one automatic debit row. It holds the int ids idPlan and idSucursal beside their
 * text forms plan and sucursal, plus an estado flag and a token. fechaSiguienteCobro is a string,
 * so its date format is set by whoever fills it.
 */
using System.Data.SqlClient;
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eDebAuto
    {
        public int idDebitoAutomatico { get; set; }
        public int idPlan { get; set; }
        public int idSucursal { get; set; }
        public bool estado { get; set; }
        public string token { get; set; }
        public string fechaSiguienteCobro { get; set; }
        public string plan { get; set; }
        public string sucursal { get; set; }
        public string medioPago { get; set; }
        public string identificacion { get; set; }
    }
}
