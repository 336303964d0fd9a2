/*
 * Data shapes for requests to and answers from the payment gateway, nested as credentials,
 * payment, amount, payer, processor fields and token. PaymentData's constructor builds a redirect
 * payment request. It reads the session lifetime from configuration, the gym's response page and
 * the gym's gateway code, then uses the current HTTP request to assemble an expiring return URL.
 * The buyer and amount are filled from the DatosPago input.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay
{
    /// <summary>
    /// Both constructors take this block whole from AuthenticationData rather than setting these
    /// fields themselves.
    /// </summary>
    public class authPlaceToPay
    {
        public string login { get; set; }
        public string seed { get; set; }
        public string nonce { get; set; }
        public string tranKey { get; set; }
    }

    public class amountPlaceToPay
    {
        public string currency { get; set; }
        /// <summary>
        /// This is text, and both constructors fill it with a rounded whole number.
        /// </summary>
        public string total { get; set; }
    }

    public class amountAnswerPlaceToPay
    {
        public amountPlaceToPay from { get; set; }
        public amountPlaceToPay to { get; set; }
        /// <summary>
        /// Pairs a source amount and a target amount with a decimal factor between them.
        /// </summary>
        public decimal factor { get; set; }
    }

    public class processorFieldsPlaceToPay
    {
        public string keyword { get; set; }
        /// <summary>
        /// Because the property is dynamic, any type can be assigned; CollectData stores strings
        /// and, when reading, calls ToString and compares the result with an empty string.
        /// </summary>
        public dynamic value { get; set; }
        public string displayOn{ get; set; }
    }

    public class paymentPlaceToPay
    {
        public string reference { get; set; }
        public string description { get; set; }
        public amountPlaceToPay amount { get; set; }
        /// <summary>
        /// Both constructors set this to false.
        /// </summary>
        public bool allowPartial { get; set; }
    }

    public class subscriptionPlaceToPay
    {
        public string reference { get; set; }
        public string description { get; set; }
    }

    public class statusPlaceToPay
    {
        public string status { get; set; }
        public string reason { get; set; }
        public string message { get; set; }
        public string date { get; set; }
    }

    public class subscriptionAnswerPlaceToPay
    {
        public string type { get; set; }
        public statusPlaceToPay status { get; set; }
        /// <summary>
        /// CollectData searches this keyword/value list for "token" and "installments".
        /// </summary>
        public List<processorFieldsPlaceToPay> instrument{ get; set; }
    }

    public class paymentAnswerPlaceToPay
    {
        public statusPlaceToPay status { get; set; }
        public string internalReference{ get; set; }
        public string paymentMethod{ get; set; }
        public string paymentMethodName { get; set; }
        public string issuerName { get; set; }
        public amountAnswerPlaceToPay amount { get; set; }
        public string authorization { get; set; }
        public string reference { get; set; }
        public string receipt { get; set; }
        public string franchise { get; set; }
        public bool refunded { get; set; }
        public List<processorFieldsPlaceToPay> processorFields { get; set; }
    }

    public class requestPlaceToPay
    {
        public string locale { get; set; }
        public payerPlaceToPay payer { get; set; }
        public payerPlaceToPay buyer { get; set; }
        public paymentPlaceToPay payment { get; set; }
        public subscriptionPlaceToPay subscription { get; set; }
        public List<processorFieldsPlaceToPay> fields { get; set; }
        public string returnUrl { get; set; }
        public string paymentMethod { get; set; }
        public string cancelUrl { get; set; }
        public string ipAddress { get; set; }
        public string userAgent { get; set; }
        public string expiration { get; set; }
        public bool captureAddress { get; set; }
        public bool skipResult { get; set; }
        public bool noBuyerFill { get; set; }
    }

    public class payerPlaceToPay
    {
        public string document { get; set; }
        public string documentType { get; set; }
        public string name { get; set; }
        public string surname { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
    }

    public class tokenPlaceToPay
    {
        /// <summary>
        /// This is a two-level wrapper, so the card token sits at token.token next to
        /// token.installments.
        /// </summary>
        public tokenAuxPlaceToPay token { get; set; }
    }

    public class tokenAuxPlaceToPay
    {
        public string token { get; set; }
        public int installments { get; set; }
    }

    public class itemData {
        public processorFieldsPlaceToPay item { get; set; }
    }

    public class PaymentData
    {
        public authPlaceToPay auth { get; set; }
        public paymentPlaceToPay payment { get; set; }
        public payerPlaceToPay buyer { get; set; }

        public string expiration { get; set; }
        public string returnUrl { get; set; }
        public string ipAddress { get; set; }
        public string userAgent { get; set; }
        public bool skipResult { get; set; }

        /// <summary>
        /// renueve is written into the return URL as "rn=true" or "rn=false".
        /// </summary>
        public PaymentData(DatosPago dp, bool renueve)
        {
            try
            {
                // An empty setting gives 5 minutes; a missing key makes ToString throw, and
                // non-numeric text makes Convert.ToInt32 throw, with both errors escaping the
                // constructor.
                int minutesLiveSession = Convert.ToInt32(ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());
                gim_gimnasio datosGimnasio = new gim_gimnasio();
                GimnasioBll gymDataTransaction = new GimnasioBll(dp.cdgimnasio);
                datosGimnasio = gymDataTransaction.GetGymById(dp.cdgimnasio);
                PaymentGateway dataPg = new PaymentGateway();
                PaymentGatewayBll paymentGatewayBll = new PaymentGatewayBll(dp.cdgimnasio);
                dataPg = paymentGatewayBll.getPaymenGatewayByGym(dp.cdgimnasio);
                // The flag stays "true" when no gateway is found or its code is null.
                string realizaTransaccionProcesador = "true";
                if (dataPg != null && dataPg.Code != null)
                {
                    switch (dataPg.Code)
                    {
                        case "02":
                            realizaTransaccionProcesador = "true";
                            break;
                        // Codes "01" and "03" give "false" only when automaticDebit is 1, so code
                        // "03" with automaticDebit 0 keeps "true"; code "02" and every other code
                        // give "true".
                        case "01":
                            if (dp.automaticDebit == 1)
                            {
                                realizaTransaccionProcesador = "false";
                            }
                            else
                            {
                                realizaTransaccionProcesador = "true";
                            }
                            break;
                        case "03":
                            if (dp.automaticDebit == 1)
                            {
                                realizaTransaccionProcesador = "false";
                            }
                            else 
                            {
                                realizaTransaccionProcesador = "true";
                            }
                            break;
                        default:
                            realizaTransaccionProcesador = "true";
                            break;
                    }
                }

                auth = new authPlaceToPay();

                // Here AuthenticationData receives the payment's automaticDebit as its third
                // argument.
                auth = new AuthenticationData(dp.cdgimnasio, dp.idBranch, dp.automaticDebit).auth;

                payment = new paymentPlaceToPay();
                payment.reference = dp.reference;
                payment.description = dp.description;
                // The rounding rounds halves to even, so 99.5 becomes "100" and 98.5 becomes "98".
                payment.amount = new amountPlaceToPay { currency = dp.currency,total =Math.Round(dp.totalValue).ToString() };
                payment.allowPartial = false;

                DateTime Time = DateTime.Now;
                Time = Time.AddMinutes(minutesLiveSession);
                // The result is local time plus the configured minutes, with the UTC offset added
                // by zzz; built at 14:30 with 5 minutes, it ends "T14:35:00-05:00" on a server at
                // offset -05:00.
                expiration = Time.ToString("yyyy-MM-ddTHH:mm:sszzz");
                // This needs an active HTTP request, because HttpContext.Current is null outside
                // one. The URL joins the scheme, host and port with the application path and the
                // gym's response page. Its query string echoes the gym, reference, automatic
                // debit, start date, rn, the p2p flag computed above, branch, plan and client.
                returnUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString() + "/" + datosGimnasio.gim_PEL_PaginaRespuestaPago +
                    "?id=" + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString().ToLower()+
                    "&p2p="+ realizaTransaccionProcesador + "&SucId="+ dp.idBranch + "&PlanId="+ dp.idPlan+"&ClienteId="+ dp.idClient;
                ipAddress = dp.ipAdress;
                userAgent = dp.userAgent;
                // This is set to true on every request the constructor builds.
                skipResult = true;

                buyer = new payerPlaceToPay();
                // The buyer's document is the client id, the same value sent as ClienteId in the
                // return URL.
                buyer.document = dp.idClient;
                buyer.documentType = dp.typeIdentifi;
                buyer.email = dp.email;
                buyer.surname = dp.surname;
                buyer.name = dp.nameClient;
                buyer.mobile = dp.Celular;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
