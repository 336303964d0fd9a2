/*
 * Merchant credentials; GeneralPAYU.getMerchant fills apiKey and apiLogin from the gym's commerce
 * data.
 */
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    public class merchant
    {
        public string apiLogin { get; set; }

        public string apiKey { get; set; }
    }
}
