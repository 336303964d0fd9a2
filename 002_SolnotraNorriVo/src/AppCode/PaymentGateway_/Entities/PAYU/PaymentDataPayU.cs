using Solnotra.NorriVo.AppCode.Pagos;
using System;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    /// <summary>
    /// The fields of PayU's web checkout form for one payment (PAYUCollect.aspx hands them to the
    /// browser, which posts them to PayU): the gym's commerce ids, the reference, the amounts with
    /// their tax, the signature over key~merchantId~reference~amount~currency, the buyer and the page
    /// PayU returns to. The caller adds the billing address and the payer's phone.
    /// </summary>
    public class PaymentDataPayU
    {
        public string merchantId { get; set; }
        public string accountId { get; set; }
        public string description { get; set; }
        public string referenceCode { get; set; }
        public string amount { get; set; }
        public string tax { get; set; }
        public string taxReturnBase { get; set; }
        public string currency { get; set; }
        public string signature { get; set; }
        public string test { get; set; }
        public string buyerEmail { get; set; }
        public string buyerFullName { get; set; }
        public string payerDocument { get; set; }
        public string responseUrl { get; set; }
        public string confirmationUrl { get; set; }
        public string extra1 { get; set; }
        public string extra2 { get; set; }
        public string billingAddress { get; set; }
        public string payerPhone { get; set; }

        public PaymentDataPayU()
        {
        }

        /// <summary>
        /// Takes the commerce data of the gym's branch for card payments; throws when the gym has
        /// none. Amounts are rounded as the API charge rounds them, so the signature matches.
        /// </summary>
        public PaymentDataPayU(DatosPago dp, bool renueve)
        {
            var dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(dp.cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dataCommerce = dataCommerceBll.getByGymBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, (int)global::NorriVo.Core.Helpers.EnumPaymentMethodDataCommerce.CreditCard);
            if (dataCommerce == null)
            {
                throw new Exception("El gimnasio no tiene datos de comercio");
            }

            var paymentGatewayBll = new global::NorriVo.Core.BLL.PaymentGatewayBll(dp.cdgimnasio);
            global::NorriVo.Core.DAL.PaymentGateway paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(dp.cdgimnasio);
            if (paymentGateway == null)
            {
                throw new Exception("El gimnasio no tiene pasarela de pago asociada");
            }

            decimal value = Math.Round(dp.totalValue);
            decimal valueSI = Math.Round(dp.value_SI);
            decimal valueIva = value - valueSI;

            merchantId = dataCommerce.merchantID;
            accountId = dataCommerce.accountID;
            description = dp.description;
            referenceCode = dp.reference;
            currency = dp.currency;
            amount = value.ToString();
            tax = valueIva.ToString();
            // The tax base is sent only when there is positive tax; otherwise it is "0".
            taxReturnBase = valueIva > 0 ? valueSI.ToString() : "0";
            test = Convert.ToBoolean(paymentGateway.Test == null ? false : paymentGateway.Test) ? "1" : "0";

            var crypto = new global::NorriVo.Core.Helpers.CryptoMD5();
            signature = crypto.GetMD5(dataCommerce.transactionalKey + "~" + merchantId + "~" + referenceCode + "~" + amount + "~" + currency);

            buyerEmail = dp.email;
            buyerFullName = dp.nameClient;
            payerDocument = dp.idClient;
            extra1 = "WEB";
            extra2 = dp.reference;

            // PayU sends the buyer back to the gym's answer page (as the other gateways do) and posts
            // its confirmation to ResponseTransactionPAYU.aspx with the gym and the branch.
            var gymBll = new global::NorriVo.Core.BLL.GimnasioBll(dp.cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio gym = gymBll.GetGymById(dp.cdgimnasio);
            string site = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority)
                          + System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/');
            responseUrl = site + "/" + gym.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio + "&ref=" + dp.reference
                          + "&autoDeb=" + dp.automaticDebit + "&rn=" + renueve.ToString().ToLower();
            confirmationUrl = site + "/PaymentGateway/PAYU/ResponseTransactionPAYU.aspx?id=" + dp.cdgimnasio + "&idBranch=" + dp.idBranch;
        }
    }
}
