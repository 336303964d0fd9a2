namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    /// <summary>
    /// Body of a PayU reports query (/reports-api/4.0/service.cgi, ORDER_DETAIL_BY_REFERENCE): the
    /// gym's API credentials for the branch and payment method, the test flag of the gym's gateway
    /// and the reference asked for.
    /// </summary>
    public class RequestTransactionPayU
    {
        public bool test { get; set; }
        public string language { get; set; }
        public string command { get; set; }
        public merchant merchant { get; set; }
        public detailsRequestPayU details { get; set; }

        /// <summary>For a stored transaction: its gym, branch and reference, card payment method.</summary>
        public RequestTransactionPayU(global::NorriVo.Core.DAL.PEL_TransaccionDetalle detalle)
            : this(detalle.cdgimnasio, detalle.FK_strReferencia, detalle.det_intIdSucursal,
                   (int)global::NorriVo.Core.Helpers.EnumPaymentMethodDataCommerce.CreditCard)
        {
        }

        public RequestTransactionPayU(int cdgimnasio, string reference, int sucursal, int paymentMethodID)
        {
            var paymentGatewayBll = new global::NorriVo.Core.BLL.PaymentGatewayBll(cdgimnasio);
            global::NorriVo.Core.DAL.PaymentGateway paymentGateway = paymentGatewayBll.getPaymenGatewayByGym(cdgimnasio);
            if (paymentGateway == null)
            {
                throw new System.Exception("El gimnasio no tiene pasarela de pago asociada");
            }
            test = System.Convert.ToBoolean(paymentGateway.Test == null ? false : paymentGateway.Test);
            language = "es";
            command = "ORDER_DETAIL_BY_REFERENCE";
            merchant = new GeneralPAYU().getMerchant(cdgimnasio, sucursal, paymentMethodID);
            details = new detailsRequestPayU() { referenceCode = reference };
        }
    }

    public class detailsRequestPayU
    {
        public string referenceCode { get; set; }
    }
}
