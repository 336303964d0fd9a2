/*
 * Answer object holding a response code, an error text and a creditCardToken record, with no logic
 * of its own.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    public class AnswerTokenize
    {
        public string code { get; set; }
        public string error { get; set; }
        public creditCardToken creditCardToken { get; set; }
    }
}
