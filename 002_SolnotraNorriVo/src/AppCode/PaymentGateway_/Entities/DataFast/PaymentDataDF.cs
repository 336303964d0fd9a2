/*
 * Defines the payer, token and product shapes used in gateway requests and builds a hosted-payment
 * request from a DatosPago. The PaymentDataDF constructor reads the session lifetime from
 * configuration, loads the gym and its configured gateway, and derives the p2p flag from the
 * gateway code and automatic-debit value. It then fills auth, payment, expiration and returnUrl.
 * The buyer gets name parts, a padded identification, contact and address data, merchant values
 * from the branch's data-commerce record, and mode and amount fields chosen by gateway id. It must
 * run inside a web request because it reads HttpContext.Current.
 */
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFast
{
    public class DatosProducto
    {
        public string name { get; set; }
        public string descripcion { get; set; }
        public decimal price { get; set; }
        public int quantity { get; set; }
    }

    /// <summary>
    /// One shape serves both as the payer copied from an earlier request in CollectDataDF and as
    /// the buyer filled by PaymentDataDF, so many fields stay null in either use.
    /// </summary>
    public class payerDataFast
    {
        public string document { get; set; }
        public string documentType { get; set; }
        public string surname { get; set; }
        public string email { get; set; }
        public string mobile { get; set; }
        public string customer_givenName { get; set; }
        public string customermiddleName { get; set; }
        public string customer_surname { get; set; }
        public string customer_ip { get; set; }
        public string customer_merchantCustomerId { get; set; }
        public string merchantTransactionId { get; set; }
        public string customer_email { get; set; }
        public string customer_identificationDocType { get; set; }
        public string customer_identificationDocId { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public decimal price { get; set; }
        public int quantity { get; set; }
        public string pcustomer_phone { get; set; }
        public string shipping_street1 { get; set; }
        public string billing_street1 { get; set; }
        public string shipping_country { get; set; }
        public string billing_country { get; set; }
        public string testMode { get; set; }
        public double SHOPPER_VAL_BASE0 { get; set; }
        public double SHOPPER_VAL_BASEIMP { get; set; }
        public double SHOPPER_VAL_IVA { get; set; }
        public string SHOPPER_MID { get; set; }
        public string SHOPPER_TID { get; set; }
        public string SHOPPER_ECI { get; set; }
        public string SHOPPER_PSERV { get; set; }
        public string SHOPPER_VERSIONDF { get; set; }
        public string USER_DATA2 { get; set; }
        public string Bearer { get; set; }
        public string entityId { get; set; }
        public double amount { get; set; }

        public List<DatosProducto> datosp { get; set; }
    }

    /// <summary>
    /// Nests token and installments one level down, so they sit under instrument.token.
    /// </summary>
    public class tokenDataFast
    {
        public tokenAuxDataFast token { get; set; }
    }

    public class tokenAuxDataFast
    {
        public string token { get; set; }
        public int installments { get; set; }
    }

    public class itemData
    {
        public processorFieldsDataFast item { get; set; }
    }

    public class PaymentDataDF
    {
        public authDataFast auth { get; set; }
        public paymentDataFast payment { get; set; }
        public payerDataFast buyer { get; set; }
        public string expiration { get; set; }
        public string returnUrl { get; set; }
        public string ipAddress { get; set; }
        public string userAgent { get; set; }

        /// <summary>
        /// renueve goes into the return URL as rn, lowercased ("true" or "false"). dp.nameClient
        /// and dp.surname must be non-null because both are split without a check.
        /// </summary>
        public PaymentDataDF(DatosPago dp, bool renueve)
        {
            try
            {
                // Obtengo Tiempo de expiracion de la transaccion Configurado en el Web Config
                int MinutesLiveSessionTransaction = Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString() == "" ? "5" : System.Configuration.ConfigurationManager.AppSettings["MinutesLiveSessionTransaction"].ToString());

                // Se consulta datos gimnasio
                global::NorriVo.Core.DAL.gim_gimnasio objGimnasio = new global::NorriVo.Core.DAL.gim_gimnasio();
                global::NorriVo.Core.BLL.GimnasioBll gimnBLL = new global::NorriVo.Core.BLL.GimnasioBll(dp.cdgimnasio);
                objGimnasio = gimnBLL.GetGymById(dp.cdgimnasio);

                global::NorriVo.Core.DAL.PaymentGateway objPymt = new global::NorriVo.Core.DAL.PaymentGateway();
                global::NorriVo.Core.BLL.PaymentGatewayBll objBllPymt = new global::NorriVo.Core.BLL.PaymentGatewayBll(dp.cdgimnasio);
                objPymt = objBllPymt.getPaymenGatewayByGym(dp.cdgimnasio);

                // p2p stays "true" unless the gateway code is 01, 03 or 04 and automaticDebit
                // equals 1. Code 02, any other code, no gateway or a null code all keep "true".
                string indP2p = "true";
                if (objPymt != null && objPymt.Code != null)
                {
                    switch (objPymt.Code)
                    {
                        case "01":
                            if (dp.automaticDebit == 1)
                                indP2p = "false";

                            break;

                        case "02":
                            indP2p = "true";
                            break;

                        case "03":
                            if (dp.automaticDebit == 1)
                                indP2p = "false";

                            break;

                        case "04":
                            if (dp.automaticDebit == 1)
                                indP2p = "false";

                            break;

                        default:
                            indP2p = "true";
                            break;
                    }
                }

                auth = new authDataFast();
                // The automatic-debit value is passed through as the third argument, where
                // CollectDataDF passes 2.
                auth = new AuthenticationDataDF(dp.cdgimnasio, dp.idBranch, dp.automaticDebit).auth;

                payment = new paymentDataFast();
                payment.reference = dp.reference;
                payment.description = dp.description;
                // Sent with two decimals: 10.5 becomes "10.50".
                payment.amount = new amountDataFast() { currency = dp.currency, total = dp.totalValue.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) };
                payment.allowPartial = false;

                // Local time plus the configured minutes, written with the zzz offset: a request
                // at 10:00 with the default 5 minutes gives 10:05:00 followed by the local offset,
                // such as -05:00.
                DateTime dt = DateTime.Now;
                dt = dt.AddMinutes(MinutesLiveSessionTransaction);
                expiration = dt.ToString("yyyy-MM-ddTHH:mm:sszzz");
                // The URL is the current site authority and application path, then the gym's
                // response page. Its query string carries gym id, reference, automatic-debit
                // value, start date as yyyy-MM-dd, rn, p2p, branch, plan and client id.
                returnUrl = System.Web.HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString()
                            + System.Web.HttpContext.Current.Request.ApplicationPath.ToString()
                            + "/" + objGimnasio.gim_PEL_PaginaRespuestaPago + "?id=" + dp.cdgimnasio + "&ref=" + dp.reference + "&autoDeb=" + dp.automaticDebit + "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") +
                            "&rn=" + renueve.ToString().ToLower() + "&p2p=" + indP2p + "&SucId=" + dp.idBranch + "&PlanId=" + dp.idPlan + "&ClienteId=" + dp.idClient;

                ipAddress = dp.ipAdress;
                userAgent = dp.userAgent;

                buyer = new payerDataFast();

                // Spaces become commas before splitting, so "Ana Maria Lopez" gives given name
                // "Ana" and middle name "Maria" and drops later words; two adjacent spaces yield
                // an empty middle name.
                var nameClient = dp.nameClient.Replace(" ", ",").Split(',');

                buyer.customer_givenName = nameClient.Length > 0 ? nameClient[0] : "";
                buyer.customermiddleName = nameClient.Length > 1 ? nameClient[1] : "";

                // Only the first word of the surname is kept: "Perez Gomez" becomes "Perez".
                var lastname = dp.surname.Replace(" ", ",").Split(',');

                buyer.customer_surname = lastname.Length > 0 ? lastname[0] : "";
                buyer.customer_ip = dp.ipAdress;
                buyer.customer_merchantCustomerId = dp.idClient;
                buyer.merchantTransactionId = Convert.ToString(dp.reference);
                buyer.customer_email = dp.email;
                // The document type is fixed at "IDCARD" for every buyer.
                buyer.customer_identificationDocType = "IDCARD";

                // The client id is right-padded with zeros to ten characters, so "12345" becomes
                // "1234500000". Ids of ten or more characters are kept as they are, and null or
                // empty ids pass through unchanged.
                var idn = dp.idClient;
                if (idn != null && idn != "")
                {
                    if (idn.Length < 10)
                    {
                        while (idn.Length < 10)
                        {
                            idn += "0";
                        }
                    }
                }

                buyer.customer_identificationDocId = Convert.ToString(idn);

                // A null or empty phone is sent as a single space, not as an empty value.
                if (dp.Celular == null || dp.Celular == "")
                {
                    buyer.pcustomer_phone = " ";
                }
                else
                {
                    buyer.pcustomer_phone = dp.Celular;
                }

                buyer.billing_street1 = dp.Direccion;
                buyer.billing_country = dp.PaisTitutar;
                buyer.shipping_street1 = dp.Direccion;
                buyer.shipping_country = dp.Pais;
                buyer.USER_DATA2 = dp.NombreEmpresa;

                global::NorriVo.Core.DAL.DataCommerce objDC = new global::NorriVo.Core.DAL.DataCommerce();
                global::NorriVo.Core.BLL.DataCommerceBll BLLobjDC = new global::NorriVo.Core.BLL.DataCommerceBll(dp.cdgimnasio);
                // Throws NullReferenceException if no gateway was found, because objPymt is read
                // here without a check.
                objDC = BLLobjDC.getBBranchPaymentMethod(dp.cdgimnasio, dp.idBranch, objPymt.PaymentGatewayID);

                // Only gateway code 04 copies merchant id, terminal id and bearer value from the
                // data-commerce record; for other codes these stay null.
                if (objPymt.Code == "04")
                {
                    buyer.SHOPPER_MID = objDC.Identifier; // Id Comercio
                    buyer.SHOPPER_TID = objDC.TransactionalKey; // Id Terminal
                    buyer.Bearer = objDC.AccountID;
                }

                // These shopper values are the same for every request and do not depend on dp.
                buyer.SHOPPER_ECI = "0103910";
                buyer.SHOPPER_PSERV = "17913101";
                buyer.SHOPPER_VAL_BASE0 = 0.00;
                buyer.SHOPPER_VAL_BASEIMP = 1.00;
                buyer.SHOPPER_VAL_IVA = 0.12;

                buyer.name = dp.namePLan;
                buyer.description = dp.description;
                buyer.price = dp.totalValue;
                buyer.quantity = 1;

                // Gateway id 7 sets testMode to "EXTERNAL" and id 8 sets it to empty; any other id
                // leaves it null.
                if (objPymt.PaymentGatewayID == 7)
                {
                    buyer.testMode = "EXTERNAL";
                }
                else if (objPymt.PaymentGatewayID == 8)
                {
                    buyer.testMode = "";
                }

                buyer.SHOPPER_VERSIONDF = "2";
                // entityId is read from the data-commerce record for every gateway, so that record
                // must exist or this line throws.
                buyer.entityId = objDC.MerchantID;
                // The total is also sent here as a double, alongside the two-decimal string in
                // payment.amount.
                buyer.amount = Convert.ToDouble(dp.totalValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
