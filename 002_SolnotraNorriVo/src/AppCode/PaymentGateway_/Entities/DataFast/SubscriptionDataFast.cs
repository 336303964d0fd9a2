/*
 * Builds the DataFast subscription payload and models the transaction-information result. The
 * first SubscriptionDataDF constructor loads the gym and its configured payment gateway, derives a
 * p2p flag from the gateway code and the debit mode, and builds a return URL from the current HTTP
 * request. The second takes the return URL from the caller and skips the gateway lookup and the
 * amount. Both get credentials through AuthenticationDataDF and copy the buyer fields from
 * DatosPago.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using NorriVo.Core;
using NorriVo.Core.BLL;
using System;
using System.Collections.Generic;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFast
{
    public class SubscriptionDataDF
    {
        public authDataFast auth
        {
            get;
            set;
        }
        public subscriptionDataFast subscription
        {
            get;
            set;
        }
        public payerDataFast buyer
        {
            get;
            set;
        }
        public amountDataFast currency
        {
            get;
            set;
        }
        public string expiration
        {
            get;
            set;
        }

        public string returnUrl
        {
            get;
            set;
        }
        public string ipAddress
        {
            get;
            set;
        }
        public string userAgent
        {
            get;
            set;
        }

        public string paymentMethod
        {
            get;
            set;
        }

        /// <summary>
        /// Needs a live web request, because the return URL reads HttpContext.Current. renueve goes
        /// into the rn parameter as lowercase "true" or "false". dp.automaticDebit selects the
        /// credentials and, for gateway codes "01" and "03", the p2p flag. Gym and gateway settings
        /// are read again on every call.
        /// </summary>
        public SubscriptionDataDF(DatosPago dp, bool renueve)
        {

            try
            {
                // The MinutesLiveSessionTransaction setting gives the lifetime in minutes. An
                // empty value falls back to 5, and a non-numeric one makes Convert.ToInt32 throw.
                // For example, "15" puts the expiration 15 minutes after now.
                int tiempoVigenciaSesion = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());

                global::NorriVo.Core.DAL.gim_gimnasio gim = new global::NorriVo.Core.DAL.gim_gimnasio();
                GimnasioBll gimnasio = new GimnasioBll(dp.cdgimnasio);
                gim = gimnasio.GetGymById(dp.cdgimnasio);
                global::NorriVo.Core.DAL.PaymentGateway pg = new global::NorriVo.Core.DAL.PaymentGateway();
                PaymentGatewayBll pgBll = new PaymentGatewayBll(dp.cdgimnasio);
                pg = pgBll.getPaymenGatewayByGym(dp.cdgimnasio);
                // p2p starts as "true" and becomes "false" only when the code is "01" or "03" and
                // dp.automaticDebit equals 1. Any other code, a null gateway or a null code keeps
                // "true". For example, code "03" with automaticDebit 1 gives p2p=false, but code
                // "02" with automaticDebit 1 still gives true.
                string p2p = "true";
                if (pg != null && pg.Code != null)
                {
                    switch (pg.Code)
                    {
                        case "01":
                            if (dp.automaticDebit == 1)
                            {
                                p2p = "false";
                            }
                            break;
                        case "02":
                            p2p = "true";
                            break;
                        case "03":
                            if (dp.automaticDebit == 1)
                            {
                                p2p = "false";
                            }
                            break;
                        default:
                            p2p = "true";
                            break;
                    }
                }

                auth = new authDataFast();
                // The auth block depends on gym, branch and debit mode, so changing
                // dp.automaticDebit can change the credentials sent.
                auth = new AuthenticationDataDF(dp.cdgimnasio, dp.idBranch, dp.automaticDebit).auth;

                subscription = new subscriptionDataFast();


                subscription.reference = dp.reference;
                subscription.description = "Suscripción debito automatico";
                DateTime now = DateTime.Now;
                now = now.AddMinutes(tiempoVigenciaSesion);
                // Local time plus the lifetime, with the UTC offset appended. At 10:00, with 5
                // minutes and offset -05:00, this gives "…T10:05:00-05:00".
                expiration = now.ToString("yyyy-MM-ddTHH:mm:sszzz");


                // Joins the request authority (scheme, host, port), the application path and the
                // gym's configured response page. The query string then carries the gym id,
                // reference, debit mode, init date as yyyy-MM-dd, renewal flag, p2p flag, branch,
                // plan and client.
                returnUrl = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                        + System.Web.HttpContext.Current.Request.ApplicationPath.ToString()
                        + "/" + gim.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower() + "&p2p=" + p2p + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient;


                ipAddress = dp.ipAdress;
                userAgent = dp.userAgent;



                buyer = new payerDataFast();
                buyer.document = dp.idClient;
                buyer.documentType = dp.typeIdentifi;
                buyer.email = dp.email;
                buyer.surname = dp.surname;
                buyer.name = dp.nameClient;




                currency = new amountDataFast();
                currency.currency = dp.currency;
                // Sent with two decimals: 10.5 becomes "10.50".
                currency.total = dp.totalValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
                // Without a gateway, or with any code other than "03", the fixed method list is
                // sent. With code "03", paymentMethod stays null.
                if (pg == null || pg.Code != "03")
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
        /// For a return page supplied by the caller. It does no gateway lookup, adds no p2p flag
        /// and leaves currency null, and paymentMethod always gets the fixed list.
        /// </summary>
        public SubscriptionDataDF(DatosPago dp, string pageAnswer)
        {

            try
            {
                int tiempoVigenciaSesion = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());

                global::NorriVo.Core.DAL.gim_gimnasio gim = new global::NorriVo.Core.DAL.gim_gimnasio();
                GimnasioBll gimnasio = new GimnasioBll(dp.cdgimnasio);
                gim = gimnasio.GetGymById(dp.cdgimnasio);
                auth = new authDataFast();
                auth = new AuthenticationDataDF(dp.cdgimnasio, dp.idBranch, dp.automaticDebit).auth;

                subscription = new subscriptionDataFast();


                subscription.reference = dp.reference;
                subscription.description = "Suscripción tarjeta de credito";
                DateTime now = DateTime.Now;
                now = now.AddMinutes(tiempoVigenciaSesion);
                expiration = now.ToString("yyyy-MM-ddTHH:mm:sszzz");


                returnUrl = pageAnswer;


                ipAddress = dp.ipAdress;
                userAgent = dp.userAgent;



                buyer = new payerDataFast();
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


    /// <summary>
    /// Groups a numeric request id, a status, request data, a list of payment entries and a
    /// subscription entry. Each member stays null or 0 until something sets it.
    /// </summary>
    public class TransactionInformationDataFast
    {
        public int requestId
        {
            get;
            set;
        }

        public statusDataFast status
        {
            get;
            set;
        }


        public requestDataFast request
        {
            get;
            set;
        }

        public List<paymentAnswerDataFast> payment
        {
            get;
            set;
        }

        public subscriptionAnswerDataFast subscription
        {
            get;
            set;
        }
    }

}
