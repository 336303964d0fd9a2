/*
 * Builds PlaceToPay subscription request data from a DatosPago. Both constructors read the session
 * lifetime from the MinutesLiveSessionTransaction app setting, load the gym row and authentication
 * data, and fill the subscription reference, expiration, client IP, user agent and buyer. The
 * constructor with a renewal flag also composes a return URL carrying the payment context in its
 * query string. It sets the amount and picks a p2p flag and the payment-method list from the gym's
 * gateway code. The other constructor takes the return page from the caller and sets no amount.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Web;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay
{
    public class SubscriptionData
    {
        public authPlaceToPay auth { get; set; }

        public subscriptionPlaceToPay subscription { get; set; }

        public payerPlaceToPay buyer { get; set; }

        public amountPlaceToPay currency { get; set; }

        public string expiration { get; set; }

        public string returnUrl { get; set; }

        public string ipAddress { get; set; }

        public string userAgent { get; set; }

        public string paymentMethod { get; set; }

        /// <summary>
        /// renueve is written into the return URL as lowercase "true" or "false".
        /// </summary>
        public SubscriptionData(DatosPago dp, bool renueve)
        {
            try
            {
                // An empty setting means 5 minutes. A missing key makes ToString throw, and that
                // exception is rethrown below.
                int minutesActivityLife = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());

                var gyml = new global::NorriVo.Core.DAL.gim_gimnasio();
                global::NorriVo.Core.BLL.GimnasioBll gymlbll = new global::NorriVo.Core.BLL.GimnasioBll(dp.cdgimnasio);
                gyml = gymlbll.GetGymById(dp.cdgimnasio);

                var paymentGateway = new global::NorriVo.Core.DAL.PaymentGateway();
                global::NorriVo.Core.BLL.PaymentGatewayBll pbll = new global::NorriVo.Core.BLL.PaymentGatewayBll(dp.cdgimnasio);
                paymentGateway = pbll.getPaymenGatewayByGym(dp.cdgimnasio);
                // The gateway code picks the p2p flag. "02" and unknown codes give "true", while
                // "01" and "03" give "false" only when automaticDebit is 1, so code "01" with
                // automaticDebit 0 keeps "true".
                string p2pBaseUrlTransacction = "true";
                // A null gateway or null Code leaves the flag at "true", and the Code check
                // further down treats a null gateway as not "03".
                if (paymentGateway != null)
                    if (paymentGateway.Code != null)
                        switch (paymentGateway.Code)
                        {
                            case "02": p2pBaseUrlTransacction = "true"; break;
                            case "03":
                                if (dp.automaticDebit == 1)
                                    p2pBaseUrlTransacction = "false";
                                break;
                            case "01":
                                if (dp.automaticDebit == 1)
                                    p2pBaseUrlTransacction = "false";
                                break;
                            default:
                                p2pBaseUrlTransacction = "true";
                                break;
                        }

                auth = new authPlaceToPay();
                // Authentication depends on gym, branch and the automatic-debit flag, so both
                // constructors pass all three.
                auth = new AuthenticationData(dp.cdgimnasio, dp.idBranch, dp.automaticDebit).auth;

                subscription = new subscriptionPlaceToPay();
                subscription.reference = dp.reference;
                subscription.description = "Suscripción debito automatico";
                DateTime expirationDate = DateTime.Now;
                expirationDate = expirationDate.AddMinutes(Convert.ToDouble(minutesActivityLife));
                // Expiration is the current local time plus the session lifetime, written to the
                // second with the local UTC offset. A setting of 5 puts it 5 minutes ahead.
                expiration = expirationDate.ToString("yyyy-MM-ddTHH:mm:sszzz");

                // The return URL is the site authority and application path plus the gym's
                // response page. Its query string carries gym, reference, automatic-debit flag,
                // start date as yyyy-MM-dd, renewal flag, p2p flag, branch, plan and client.
                returnUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() +
                    "/" + gyml.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit + "&initDate="
                    + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&p2p=" + p2pBaseUrlTransacction
                    + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient;
                ipAddress = dp.ipAdress;
                userAgent = dp.userAgent;

                buyer = new payerPlaceToPay();
                buyer.document = dp.idClient;
                buyer.documentType = dp.typeIdentifi;
                buyer.email = dp.email;
                buyer.surname = dp.surname;
                buyer.name = dp.nameClient;

                currency = new amountPlaceToPay();
                currency.currency = dp.currency;
                // The total is rounded to whole units with round-half-to-even, so 50000.5 is sent
                // as "50000".
                currency.total = Math.Round(dp.totalValue).ToString();

                // For gateway code "03" paymentMethod stays null. For any other code, or no
                // gateway, it gets the fixed list.
                if (paymentGateway == null || paymentGateway.Code != "03")
                {
                    paymentMethod = "CR_VS,CR_CR,CR_VE,CR_DN,CR_AM,RM_MC";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            

        }

        /// <summary>
        /// Uses the caller's pageAnswer as the return URL and leaves currency unset. It always sets
        /// the fixed payment-method list and does no gateway lookup.
        /// </summary>
        public SubscriptionData(DatosPago dp, string pageAnswer)
        {
            try
            {
                int minutesActivityLife = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());

                var gyml = new global::NorriVo.Core.DAL.gim_gimnasio();
                global::NorriVo.Core.BLL.GimnasioBll gymlbll = new global::NorriVo.Core.BLL.GimnasioBll(dp.cdgimnasio);
                gyml = gymlbll.GetGymById(dp.cdgimnasio);

                auth = new authPlaceToPay();
                auth = new AuthenticationData(dp.cdgimnasio, dp.idBranch, dp.automaticDebit).auth;

                subscription = new subscriptionPlaceToPay();
                subscription.reference = dp.reference;
                subscription.description = "Suscripción tarjeta de credito";
                DateTime expirationDate = DateTime.Now;
                expirationDate = expirationDate.AddMinutes(Convert.ToDouble(minutesActivityLife));
                expiration = expirationDate.ToString("yyyy-MM-ddTHH:mm:sszzz");

                returnUrl = pageAnswer;
                ipAddress = dp.ipAdress;
                userAgent = dp.userAgent;

                buyer = new payerPlaceToPay();
                buyer.document = dp.idClient;
                buyer.documentType = dp.typeIdentifi;
                buyer.email = dp.email;
                buyer.surname = dp.surname;
                buyer.name = dp.nameClient;

                paymentMethod = "CR_VS,CR_CR,CR_VE,CR_DN,CR_AM,RM_MC";
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
    }
}
