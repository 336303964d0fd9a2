// using NorriVo.Core.AccesoDatos;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
// using NorriVo.Core.DataAccess;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode.Pagos;
// using Solnotra.NorriVo.AppCode.Transacciones;  (namespace not in the project; nothing here uses it)
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFastC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.IO;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.DataFast
{
    /// <summary>
    /// Talks to the Datafast payment gateway over its REST API: each public method reads the gym's
    /// gateway settings through the shared Funciones helper, sends a form-encoded or query-string
    /// request with the merchant's accountID as a Bearer token, and parses the JSON reply with
    /// JavaScriptSerializer. CheckoutID and StandAlone receive the merchant data from the caller
    /// and create a checkout, the first for an immediate debit with a tax breakdown and the second
    /// with createRegistration=true, returning the checkout's id. ProcesamientoCompra fetches the
    /// result behind a caller-supplied resource path. The two recurring-charge methods post a
    /// REPEATED payment against a stored registration id, after checking that the transaction and
    /// its detail exist for the reference. The four POST methods force TLS 1.2 for the whole
    /// process. HTTP errors from the gateway reach callers as a plain Exception carrying the
    /// response body, except in cobrarPagoRecurrenteStandAlone, which returns the parsed error
    /// JSON.
    /// </summary>
    public class Datafast
    {
        int _cdgimnasio = 0;
        /// <summary>
        /// Shared helper: getPaymenGatewayCodeByGym(gym) supplies both the PaymentGatewayID that
        /// decides whether test mode is sent and the UrlApi base address that every request path is
        /// appended to.
        /// </summary>
        Funciones fun = new Funciones();

        /// <summary>
        /// Keeps the gym code given by the caller; the parameterless constructor stores 0. The
        /// request methods look up gateway settings with the gym code from their own arguments.
        /// </summary>
        public Datafast(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public Datafast()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Creates a checkout for an immediate debit (paymentType=DB) of dp.totalValue and returns
        /// the id the gateway assigns. dataComerce supplies entityId (merchantID) and the Bearer
        /// token (accountID); datosRegistro supplies the customer, billing, shipping, cart and
        /// SHOPPER_* fields. A null dataComerce throws before any request is sent.
        /// </summary>
        public string CheckoutID( DatosPago dp,bool renueve ,DatafastC datosRegistro, eDataCommerce dataComerce )
        {
            string checkoutid = "";
            // Runs before the dataComerce null check, so the gateway lookup for dp.cdgimnasio
            // happens even when the method then throws; the ID is compared with 7 below to decide
            // on testMode.
            int PaymenGatewayCode = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;
            if( dataComerce != null ){
                try
                {
                    // ServicePointManager is process-wide, so this setting applies to every later
                    // outbound connection in the application, not only this request; it has to be
                    // set before the request is created.
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                    //Datos del comerce
                    /* Parameters - merchantID, accountID, tid, mid , identifier, transactionalKey */

                    Dictionary<string, dynamic> data;
                    decimal _value = Math.Round(dp.value_SI, 2);
                    // The part of the total above the pre-tax value, rounded to cents. Example:
                    // value_SI 10.00 and totalValue 11.20 give 1.20.
                    decimal _valueAdi = Math.Round(dp.totalValue - dp.value_SI, 2);
                    decimal totalValue = dp.totalValue;
                    // A positive surcharge splits the total into a taxed base and its tax;
                    // otherwise the whole total is the zero-rate base. With the example: BaseIva0
                    // 0, BaseIvaDo12 11.20 - 1.20 = 10.00, Iva12 1.20. If totalValue is at or
                    // below value_SI, BaseIva0 is the total and the other two are 0.
                    decimal BaseIva0 = _valueAdi > 0 ? 0 : dp.totalValue;
                    decimal BaseIvaDo12 = _valueAdi > 0 ? dp.totalValue - _valueAdi : 0;
                    decimal Iva12 = _valueAdi > 0 ? _valueAdi : 0;

                    // Rounds through double, then turns a comma decimal separator into a dot so
                    // the text is the same under any server culture: 11.2 prints as "11,2" or
                    // "11.2" and ends as "11.2".
                    string totalValue_Format = Convert.ToString(Math.Round(Convert.ToDouble(totalValue), 2)).Replace(",", ".");
                    string BaseIva0_Format = Convert.ToString(Math.Round(Convert.ToDouble(BaseIva0), 2)).Replace(",", ".");
                    string BaseIvaDo12_Format = Convert.ToString(Math.Round(Convert.ToDouble(BaseIvaDo12), 2)).Replace(",", ".");
                    string Iva12_Format = Convert.ToString(Math.Round(Convert.ToDouble(Iva12), 2)).Replace(",", ".");

                    int cTotalValueFormat = 0;
                    int cBaseIva0Format = 0;
                    int cBaseIvaDo12Format = 0;
                    int cIva12Format = 0;

                    // Splitting on the dot exposes the decimals so a one-digit fraction can be
                    // padded, turning "11.2" into "11.20". A whole number such as 10 has no dot,
                    // gives a one-element array and stays "10"; unlike
                    // cobrarPagoRecurrenteStandAlone, this method does not append ".00".
                    string[] arrTotalValue_Format = totalValue_Format.Split('.');
                    string[] arrBaseIva0_Format = BaseIva0_Format.Split('.');
                    string[] arrBaseIvaDo12_Format = BaseIvaDo12_Format.Split('.');
                    string[] arrIva12_Format = Iva12_Format.Split('.');

                    if (arrTotalValue_Format != null && arrBaseIva0_Format != null && arrBaseIvaDo12_Format != null && arrIva12_Format != null)
                    {
                        if (arrTotalValue_Format.Length > 1)
                        {
                            if (arrTotalValue_Format[1] != null && arrTotalValue_Format[1] != "")
                            {
                                cTotalValueFormat = arrTotalValue_Format[1].Length;
                                if (cTotalValueFormat == 1)
                                {
                                    totalValue_Format = totalValue_Format + "0";
                                }
                            }
                        }

                        if (arrBaseIva0_Format.Length > 1)
                        {
                            if (arrBaseIva0_Format[1] != null && arrBaseIva0_Format[1] != "")
                            {
                                cBaseIva0Format = arrBaseIva0_Format[1].Length;
                                if (cBaseIva0Format == 1)
                                {
                                    BaseIva0_Format = BaseIva0_Format + "0";
                                }
                            }
                        }

                        if (arrBaseIvaDo12_Format.Length > 1)
                        {
                            if (arrBaseIvaDo12_Format[1] != null && arrBaseIvaDo12_Format[1] != "")
                            {
                                cBaseIvaDo12Format = arrBaseIvaDo12_Format[1].Length;
                                if (cBaseIvaDo12Format == 1)
                                {
                                    BaseIvaDo12_Format = BaseIvaDo12_Format + "0";
                                }
                            }
                        }

                        if (arrIva12_Format.Length > 1)
                        {
                            if (arrIva12_Format[1] != null && arrIva12_Format[1] != "")
                            {
                                cIva12Format = arrIva12_Format[1].Length;
                                if (cIva12Format == 1)
                                {
                                    Iva12_Format = Iva12_Format + "0";
                                }
                            }
                        }
                    }


                    //Parametros para enviar transaccion debito inmediato a datafast
                    string payment_data = "entityId=" + dataComerce.merchantID
                             + "&amount=" + totalValue_Format
                             + "&currency=" + dp.currency
                             + "&paymentType=DB"
                             + "&customer.givenName=" + HttpUtility.UrlEncode(datosRegistro.customer_givenName)
                             + "&customer.middleName=" + HttpUtility.UrlEncode(datosRegistro.customer_middleName)
                             + "&customer.surname=" + HttpUtility.UrlEncode(datosRegistro.customer_surname)
                             + "&customer.ip=" + HttpUtility.UrlEncode(datosRegistro.customer_ip)
                             + "&customer.merchantCustomerId=" + HttpUtility.UrlEncode(datosRegistro.customer_merchantCustomerId)
                             + "&merchantTransactionId=" + HttpUtility.UrlEncode(datosRegistro.merchantTransactionId)
                             + "&customer.email=" + HttpUtility.UrlEncode(datosRegistro.customer_email)
                             + "&customer.identificationDocType=" + HttpUtility.UrlEncode(datosRegistro.customer_identificationDocType)
                             + "&customer.identificationDocId=" + HttpUtility.UrlEncode(datosRegistro.customer_identificationDocId)
                             + "&customer.phone=" + HttpUtility.UrlEncode(datosRegistro.customer_phone)
                             + "&billing.street1=" + HttpUtility.UrlEncode(datosRegistro.billing_street1)
                             + "&billing.country=" + HttpUtility.UrlEncode(datosRegistro.billing_country)
                             + "&billing.postcode=0"
                             + "&shipping.street1=" + HttpUtility.UrlEncode(datosRegistro.shipping_street1)
                             + "&shipping.country=" + HttpUtility.UrlEncode(datosRegistro.shipping_country)
                             + "&risk.parameters[USER_DATA2]=" + HttpUtility.UrlEncode(datosRegistro.risk_parameters_USER_DATA2)
                             + "&customParameters[SHOPPER_MID]=" + HttpUtility.UrlEncode(datosRegistro.customParameters_SHOPPER_MID)
                             + "&customParameters[SHOPPER_TID]=" + HttpUtility.UrlEncode(datosRegistro.customParameters_SHOPPER_TID)
                             + "&customParameters[SHOPPER_ECI]=" + HttpUtility.UrlEncode(datosRegistro.customParameters_SHOPPER_ECI)
                             + "&customParameters[SHOPPER_PSERV]=" + HttpUtility.UrlEncode(datosRegistro.customParameters_SHOPPER_PSERV)
                             + "&customParameters[SHOPPER_VAL_BASE0]=" + BaseIva0_Format
                             + "&customParameters[SHOPPER_VAL_BASEIMP]=" + BaseIvaDo12_Format
                             + "&customParameters[SHOPPER_VAL_IVA]=" + Iva12_Format
                             + "&cart.items[0].name=" + HttpUtility.UrlEncode(datosRegistro.cart_items_name)
                             + "&cart.items[0].description=" + HttpUtility.UrlEncode(datosRegistro.cart_items_description)
                             + "&cart.items[0].price=" + totalValue_Format
                             + "&cart.items[0].quantity=" + HttpUtility.UrlEncode(datosRegistro.cart_items_quantity)
                             + "&customParameters[SHOPPER_VERSIONDF]=" + HttpUtility.UrlEncode(datosRegistro.customParameters_SHOPPER_VERSIONDF);


                    // automaticDebit 2 adds recurringType=INITIAL to this checkout; the recurring
                    // charge methods below later send recurringType=REPEATED against the stored
                    // registration.
                    if (dp.automaticDebit == 2)
                        payment_data = payment_data + "&recurringType=INITIAL";

                    // Comparing the string form with "7" is the same test as PaymentGatewayID ==
                    // 7; only then is datosRegistro.testMode sent, with its value passed through
                    // unencoded.
                    if (Convert.ToString(PaymenGatewayCode) == "7")
                        payment_data = payment_data + "&testMode=" + datosRegistro.testMode;




                    //construccion del web request
                    string apiUrl = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).UrlApi;
                    // UrlApi is joined to this path by plain concatenation, so the request goes to
                    // exactly the base address followed by "/v1/checkouts".
                    string resourcePath = "/v1/checkouts";

                    // The body is encoded as ASCII. Customer text goes through UrlEncode and is
                    // already ASCII, but merchantID, currency, testMode and the amount strings are
                    // sent raw, so they must be ASCII and free of '&' and '='.
                    byte[] buffer = System.Text.Encoding.ASCII.GetBytes(payment_data);
                    System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create((apiUrl + resourcePath));
                    request.Method = "POST";
                    // The merchant's accountID is sent as the Bearer access token, and the body is
                    // form-encoded to match the Content-Type below.
                    request.Headers["Authorization"] = "Bearer " + dataComerce.accountID;
                    request.ContentType = "application/x-www-form-urlencoded";
                    // The body must be fully written and the stream closed before GetResponse,
                    // which sends the request and waits for the reply.
                    System.IO.Stream PostData = request.GetRequestStream();
                    PostData.Write(buffer, 0, buffer.Length);
                    PostData.Close();

                    //Obtención del web response
                    using (System.Net.HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        System.IO.Stream responseData = response.GetResponseStream();
                        System.IO.StreamReader reader = new System.IO.StreamReader(responseData);
                        var json = new JavaScriptSerializer();
                        // JavaScriptSerializer builds nested JSON objects as Dictionary<string,
                        // object>. Assigning the result to Dictionary<string, dynamic> lets later
                        // code index into those values without casts.
                        data = json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                        reader.Close();
                        responseData.Close();
                    }
                    // Takes the value of the fifth entry (index 4) in the dictionary's enumeration
                    // order instead of reading a named key; StandAlone reads data["id"]. The value
                    // goes through dynamic, so a non-string value throws a runtime binder
                    // exception here.
                    checkoutid = data.ToArray()[4].Value;
                }
                catch (WebException e)
                {
                    // A non-success HTTP status arrives as a WebException. Its response body, read
                    // as UTF-8, becomes the message of a plain Exception, so callers see the
                    // gateway's JSON error text but receive an Exception rather than a
                    // WebException.
                    HttpWebResponse errorResponse = e.Response as System.Net.HttpWebResponse;
                    String e_mensaje = "";
                    using (StreamReader flujoEntrada = new StreamReader(errorResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        e_mensaje = flujoEntrada.ReadToEnd();
                    }
                    throw (new Exception(e_mensaje ));
                }

                return checkoutid;
            }
            else
            {
                // Reached only when dataComerce is null; no request has been sent.
                throw new Exception("No se encontraron los datos del Comercio");
            }
        }



        //Escenario nuevo para crear un ID de una tarjeta
        public string StandAlone( DatosPago dp,bool renueve , DatafastC datosRegistro, eDataCommerce dataComerce )
        {
            // Creates a checkout with createRegistration=true and no amount or payment type, and
            // returns the id from the reply's "id" key. Gateway lookup, TLS setting, Bearer
            // authentication, test-mode rule and error wrapping are the same as in CheckoutID.
            string id = "";
            int PaymenGatewayCode = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).PaymentGatewayID;         
            if (dataComerce != null)
            {
                try
                {
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                    Dictionary<string, dynamic> data;

                    //Datos del comerce
                    /* Parameters - merchantID, accountID, tid, mid , identifier, transactionalKey */

                    //Construccion del requerimiento para Datafast
                    string payment_data = "entityId=" + dataComerce.merchantID
                        + "&currency=" + dp.currency
                        + "&customer.merchantCustomerId=" + HttpUtility.UrlEncode(datosRegistro.customer_merchantCustomerId)
                        + "&customer.email=" + HttpUtility.UrlEncode(datosRegistro.customer_email)
                        + "&customer.identificationDocType=" + HttpUtility.UrlEncode(datosRegistro.customer_identificationDocType)
                        + "&customer.identificationDocId=" + HttpUtility.UrlEncode(datosRegistro.customer_identificationDocId)
                        + "&createRegistration=true";

                    // Same rule as CheckoutID: only gateway ID 7 adds testMode, taken from
                    // datosRegistro.
                    if (Convert.ToString(PaymenGatewayCode) == "7")
                        payment_data = payment_data + "&testMode=" + datosRegistro.testMode;

                    //Construccion del web request

                    string apiUrl = fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).UrlApi;
                    // Same endpoint as CheckoutID; the createRegistration flag in the body is the
                    // difference between the two requests.
                    string resourcePath = "/v1/checkouts";

                    byte[] buffer = System.Text.Encoding.ASCII.GetBytes(payment_data);
                    System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create((apiUrl + resourcePath));
                    request.Method = "POST";
                    request.Headers["Authorization"] = "Bearer " + dataComerce.accountID;
                    request.ContentType = "application/x-www-form-urlencoded";
                    System.IO.Stream PostData = request.GetRequestStream();
                    PostData.Write(buffer, 0, buffer.Length);
                    PostData.Close();

                    using (System.Net.HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        System.IO.Stream responseData = response.GetResponseStream();
                        System.IO.StreamReader reader = new System.IO.StreamReader(responseData);

                        var json = new JavaScriptSerializer();
                        data = json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                        reader.Close();
                        responseData.Close();
                        
                    }
                    // A null reply ends in an Exception. A reply without an "id" key makes the
                    // indexer throw KeyNotFoundException, which is not a WebException, so it
                    // passes the catch below unchanged.
                    if (data != null)
                    {
                        id = data["id"];
                    }
                    else
                    {
                        throw new Exception("No hay id del Método StandAlone");
                    }
                }
                catch (WebException e)
                {
                    // As in CheckoutID, the error body becomes the message of a plain Exception.
                    HttpWebResponse errorResponse = e.Response as System.Net.HttpWebResponse;
                    String e_mensaje = "";
                    using (StreamReader flujoEntrada = new StreamReader(errorResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        e_mensaje = flujoEntrada.ReadToEnd();
                    }
                    throw (new Exception(e_mensaje));
                }
            }
            else
            {
                throw new Exception("No se encontraron los datos del Comercio");
            }

            // Reached only after the id was read; each failure path above throws instead.
            return id;
        }


        /// <summary>
        ///     Consultar el resultado de la transaccion en Datafast
        /// </summary>
        /// <param name="ResourcePath"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="BranchID"></param>
        /// <param name="automaticDebit"></param>
        /// <returns></returns>
        public Dictionary<string, Object> ProcesamientoCompra(string ResourcePath, int cdgimnasio,int BranchID, int automaticDebit)
        {
            
            eDataCommerce dataComerce = new eDataCommerce();
            global::NorriVo.Core.BLL.DataCommerceBll dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);

            // Unlike CheckoutID, the merchant data is looked up here by gym, branch and
            // automaticDebit through DataCommerceBll. A null result means nothing is configured
            // for that combination, and the method throws before any request.
            dataComerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, BranchID, automaticDebit);
            
            // Starts empty and is replaced by the deserialized reply, which is returned whole so
            // the caller can read the result code and any other field.
            Dictionary<string, Object> data = new Dictionary<string, object>(); 

            if (dataComerce != null)
            {
                try
                {
                    // A GET has no body, so the entity id goes in the query string. ResourcePath
                    // comes from the caller and sits between the base URL and this query, so it
                    // must not carry its own "?" or the URL would get two.
                    string parameters = "?entityId=" + dataComerce.merchantID;
                    string apiUrl = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;

                    var resourcePath = apiUrl + ResourcePath + parameters;
                    // Trim only affects the ends of the assembled URL; whitespace between the base
                    // address and ResourcePath is kept.
                    System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(resourcePath.Trim());
                    // No protocol is set in this method, so the request uses whatever
                    // ServicePointManager.SecurityProtocol the process last had: Tls12 if one of
                    // the other methods has already run.
                    request.Method = "GET";
                    request.Headers["Authorization"] = "Bearer " + dataComerce.accountID;

                    using (System.Net.HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {
                        System.IO.Stream responseData = response.GetResponseStream();
                        System.IO.StreamReader reader = new System.IO.StreamReader(responseData);

                        var json = new JavaScriptSerializer();
                        data = json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd());                     

                        reader.Close();
                        responseData.Close();
                        
                    }
                }
                catch (WebException e)
                {
                    // Same wrapping as the checkout methods: the error body becomes the message of
                    // a plain Exception.
                    HttpWebResponse errorResponse = e.Response as System.Net.HttpWebResponse;
                    String e_mensaje = "";
                    using (StreamReader flujoEntrada = new StreamReader(errorResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        e_mensaje = flujoEntrada.ReadToEnd();
                    }
                    throw (new Exception(e_mensaje));
                }
                return data;
            }
            else
            {
                // Reached when no merchant data matches the gym, branch and automaticDebit.
                throw new Exception("No hay datos de comercio configurados");
            }
            

        }


        /// <summary>
        /// Charges a stored card registration (TarjetaTokenizada) as a REPEATED payment and reports
        /// whether the gateway approved it. Amounts, currency and SHOPPER_ECI/PSERV come from
        /// datosTarjeta; SHOPPER_MID and SHOPPER_TID come from the merchant configuration for the
        /// gym, branch and automaticDebit. A declined result returns false. Missing configuration,
        /// transaction, detail or reply, and gateway HTTP errors, all throw.
        /// </summary>
        public Boolean cobrarPagoRecurrente(String referencia, int cdgimnasio, int BranchID, int automaticDebit, String TarjetaTokenizada, Dictionary<string, Object> datosTarjeta)
        {

            Boolean aprobado = false;

            eDataCommerce dataComerce = new eDataCommerce();
            global::NorriVo.Core.BLL.DataCommerceBll dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);

            dataComerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, BranchID, automaticDebit);

            // Read before the merchant null check; the ID is compared with 7 below to add
            // testMode=EXTERNAL.
            int PaymenGatewayCode = fun.getPaymenGatewayCodeByGym(cdgimnasio).PaymentGatewayID;
        
            Dictionary<string, dynamic> data = new Dictionary<string, dynamic>();

            if (dataComerce != null)
            {
                PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(cdgimnasio);
                PEL_Transaccion transaccion = new PEL_Transaccion();
                PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();

                // Both lookups use the same reference. Only their existence matters, since null
                // aborts with an Exception and neither record's values enter the request; the
                // transaction is checked before its detail.
                transaccion = transacciones.GetTransactionByReferencia(referencia, cdgimnasio);
                transaccionDetalle = transacciones.GetTransactionDetalleByReferencia(referencia, cdgimnasio);

                if (transaccion != null)
                {
                    if (transaccionDetalle != null)
                    {

                        //Comenzar la transaccion de cobro
                        try
                        {
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                            // datosTarjeta must hold string values under "amount" and "currency",
                            // plus a nested "customParameters" dictionary with the SHOPPER_* keys.
                            // A missing key throws KeyNotFoundException, and a non-string value
                            // throws when assigned through dynamic. Neither is a WebException, so
                            // the catch below does not wrap them.
                            string TotalPaymentPlan = (dynamic)datosTarjeta["amount"];
                            string SHOPPER_VAL_BASEIMP = ((dynamic)datosTarjeta["customParameters"])["SHOPPER_VAL_BASEIMP"];
                            string SHOPPER_VAL_IVA = ((dynamic)datosTarjeta["customParameters"])["SHOPPER_VAL_IVA"];
                            string SHOPPER_VAL_BASE0 = ((dynamic)datosTarjeta["customParameters"])["SHOPPER_VAL_BASE0"];
                            string CurrencyVariables = (dynamic)datosTarjeta["currency"];
                            string SHOPPER_ECI = ((dynamic)datosTarjeta["customParameters"])["SHOPPER_ECI"];
                            string SHOPPER_PSERV = ((dynamic)datosTarjeta["customParameters"])["SHOPPER_PSERV"];

                            // Amounts are copied verbatim from datosTarjeta with no rounding or
                            // padding. referencia becomes merchantTransactionId without URL
                            // encoding, so it must not contain '&', '=' or non-ASCII characters.
                            string payment_data_recurrent = "entityId=" + dataComerce.merchantID
                                 + "&amount=" + TotalPaymentPlan
                                 + "&currency=" + CurrencyVariables
                                 + "&paymentType=DB"
                                 + "&risk.parameters[USER_DATA2]=Empresa"
                                 + "&merchantTransactionId=" + referencia
                                 + "&customParameters[SHOPPER_MID]=" + dataComerce.identifier
                                 + "&customParameters[SHOPPER_TID]=" + dataComerce.transactionalKey
                                 + "&customParameters[SHOPPER_ECI]=" + SHOPPER_ECI
                                 + "&customParameters[SHOPPER_PSERV]=" + SHOPPER_PSERV
                                 + "&customParameters[SHOPPER_VAL_BASE0]=" + SHOPPER_VAL_BASE0
                                 + "&customParameters[SHOPPER_VAL_BASEIMP]=" + SHOPPER_VAL_BASEIMP
                                 + "&customParameters[SHOPPER_VAL_IVA]=" + SHOPPER_VAL_IVA
                                 + "&customParameters[SHOPPER_VERSIONDF]=2";

                            
                            // Here test mode is the fixed value EXTERNAL rather than a value
                            // supplied by the caller.
                            if (PaymenGatewayCode == 7)
                            {
                                payment_data_recurrent = payment_data_recurrent + "&testMode=EXTERNAL";
                            }

                            // Added to every charge, matching the recurringType=INITIAL that
                            // CheckoutID sends when automaticDebit is 2.
                            payment_data_recurrent = payment_data_recurrent + "&recurringType=REPEATED";

                            string apiUrl = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                            string resourcePath = "/v1/registrations/";
                            string registrationId = TarjetaTokenizada;

                            // The registration id goes in the URL path, giving base +
                            // "/v1/registrations/" + id + "/payments"; Trim below only cleans the
                            // ends of that string.
                            var path = apiUrl + resourcePath + registrationId + "/payments";

                            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(payment_data_recurrent);
                            System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(path.Trim());
                            request.Method = "POST";
                            request.Headers["Authorization"] = "Bearer " + dataComerce.accountID;
                            request.ContentType = "application/x-www-form-urlencoded";
                            System.IO.Stream PostData = request.GetRequestStream();
                            PostData.Write(buffer, 0, buffer.Length);
                            PostData.Close();


                            using (System.Net.HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                            {
                                System.IO.Stream responseData = response.GetResponseStream();
                                System.IO.StreamReader reader = new System.IO.StreamReader(responseData);

                                var json = new JavaScriptSerializer();
                                data = json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                                
                                reader.Close();
                                responseData.Close();
                                
                            }
                            if (data != null)
                            {
                                // Reads the nested result code. JSON objects come back as
                                // Dictionary<string, object>, so the double dynamic index works,
                                // but a reply without "result" or "code" throws
                                // KeyNotFoundException.
                                string selectedData = data["result"]["code"];

                                // Only these four result codes count as approval. Any other code
                                // returns false without an exception.
                                if (selectedData == "000.200.100" || selectedData == "000.100.110" || selectedData == "000.100.112"
                                        || selectedData == "000.000.000")
                                {
                                    //El cobro fue aprobado
                                    aprobado = true;
                                }
                                else
                                {
                                    aprobado = false;
                                }
                            }
                            else
                            {
                                throw new Exception("No se pudo cobrar la transacción RECURRENTE con Datafast");
                            }
                        }
                        catch (WebException e)
                        {
                            // HTTP errors are rethrown as a plain Exception carrying the UTF-8
                            // error body, so a rejected request throws instead of returning false.
                            HttpWebResponse errorResponse = e.Response as System.Net.HttpWebResponse;
                            String e_mensaje = "";
                            using (StreamReader flujoEntrada = new StreamReader(errorResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                            {
                                e_mensaje = flujoEntrada.ReadToEnd();
                            }
                            throw (new Exception(e_mensaje));
                        }
                        //Finalizar la transaccion de cobro
                    }
                    else
                    {
                        throw new Exception("No se encontro la transacción de detalle del cobro");
                    }
                }
                else
                {
                    throw new Exception("No se encontro la transacción de cobro");
                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }

            // Reached only through the try block; false means the gateway answered with a code
            // outside the approval list.
            return aprobado;
        }

        /// <summary>
        /// Charges a stored registration like cobrarPagoRecurrente, but computes the amount and tax
        /// fields from the stored transaction detail, uses fixed currency and SHOPPER_ECI/PSERV
        /// values, and returns the whole gateway reply instead of a bool. On a gateway HTTP error
        /// it returns the parsed error JSON rather than throwing, so callers must read result.code
        /// themselves for both outcomes. Missing configuration, transaction or detail still throw.
        /// </summary>
        public Dictionary<string, Object> cobrarPagoRecurrenteStandAlone(String referencia, int cdgimnasio, int BranchID, int automaticDebit, String TarjetaTokenizada, Dictionary<string, Object> datosTarjeta)
        {
            eDataCommerce dataComerce = new eDataCommerce();
            global::NorriVo.Core.BLL.DataCommerceBll dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);

            dataComerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, BranchID, automaticDebit);

            int PaymenGatewayCode = fun.getPaymenGatewayCodeByGym(cdgimnasio).PaymentGatewayID;

            Dictionary<string, Object> data = new Dictionary<string, object>();

            if (dataComerce != null)
            {
                PEL_TransaccionesBll transacciones = new PEL_TransaccionesBll(cdgimnasio);
                PEL_Transaccion transaccion = new PEL_Transaccion();
                PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();

                // The detail record is the source of every amount below; the transaction record is
                // only checked for null.
                transaccion = transacciones.GetTransactionByReferencia(referencia, cdgimnasio);
                transaccionDetalle = transacciones.GetTransactionDetalleByReferencia(referencia, cdgimnasio);

                if (transaccion != null)
                {
                    if (transaccionDetalle != null)
                    {

                        //Comenzar la transaccion de cobro
                        try
                        {
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

                            // These are fixed literals sent for every merchant and card;
                            // CurrencyVariables makes each charge from this method a USD charge.
                            var SHOPPER_ECI = "0103910";
                            var SHOPPER_PSERV = "17913101";
                            var CurrencyVariables = "USD";

                            decimal PaymentPlanValue;
                            PaymentPlanValue = 0.0M;

                            decimal TotalPaymentPlanValue;
                            TotalPaymentPlanValue = 0.0M;

                            decimal baseImp;
                            baseImp = 0.0M;

                            decimal baseIVA0;
                            baseIVA0 = 0.0M;

                            decimal iva;
                            iva = 0.0M;

                            decimal rest;
                            rest = 0.0M;

                            decimal valor_adicional_paymentPlan;
                            valor_adicional_paymentPlan = 0.0M;

                            decimal valor_paymentPlan;
                            valor_paymentPlan = 0.0M;

                            decimal valor_totalPaymentPlan;
                            valor_totalPaymentPlan = 0.0M;

                            decimal valor_adicional_totalPaymentPlan;
                            valor_adicional_totalPaymentPlan = 0.0M;

                            //Determinar el valor adicional y el valor sin Iva del Plan de pago.
                            valor_adicional_paymentPlan = Convert.ToDecimal(transaccionDetalle.det_dcmValorAdi_CI);
                            valor_adicional_totalPaymentPlan = Convert.ToDecimal(transaccionDetalle.det_dcmValorAdi_SI);
                            valor_paymentPlan = Convert.ToDecimal((transaccionDetalle.det_dcmValor_CI) - (transaccionDetalle.det_dcmValorAdi_CI));
                            valor_totalPaymentPlan = Convert.ToDecimal((transaccionDetalle.det_dcmValor_SI) - (transaccionDetalle.det_dcmValorAdi_SI));

                            //Determinar el valor del plan de pago y el valor con los intereses añadidos al plan.
                            if (transaccionDetalle.det_dcmValor_CI == transaccionDetalle.det_dcmValor_SI)
                            {
                                // Across the three branches, the charged total is the larger of
                                // det_dcmValor_CI and det_dcmValor_SI. For example, CI 11.20 and
                                // SI 10.00 charge 11.20, and equal values charge that value.
                                PaymentPlanValue = Convert.ToDecimal(transaccionDetalle.det_dcmValor_SI);
                                TotalPaymentPlanValue = Convert.ToDecimal(PaymentPlanValue);
                            }
                            else if (transaccionDetalle.det_dcmValor_CI > transaccionDetalle.det_dcmValor_SI)
                            {
                                PaymentPlanValue = Convert.ToDecimal(transaccionDetalle.det_dcmValor_CI);
                                TotalPaymentPlanValue = Convert.ToDecimal(PaymentPlanValue);

                            }
                            else if (transaccionDetalle.det_dcmValor_CI < transaccionDetalle.det_dcmValor_SI)
                            {
                                PaymentPlanValue = Convert.ToDecimal(transaccionDetalle.det_dcmValor_SI);
                                TotalPaymentPlanValue = Convert.ToDecimal(PaymentPlanValue);
                            }

                            //Determinar la Base de 12 IVa en el plan de pago
                            if (transaccionDetalle.det_dcmValor_CI == transaccionDetalle.det_dcmValor_SI)
                            {
                                // baseImp is the full SI value only when CI equals SI, and 0
                                // otherwise. It is sent as SHOPPER_VAL_BASE0, so an untaxed plan
                                // reports its whole value as the zero-rate base, as CheckoutID
                                // does.
                                baseImp = Convert.ToDecimal(transaccionDetalle.det_dcmValor_SI);
                            }
                            else if (transaccionDetalle.det_dcmValor_CI > transaccionDetalle.det_dcmValor_SI)
                            {
                                baseImp = Convert.ToDecimal(0.0M);
                            }
                            else if (transaccionDetalle.det_dcmValor_CI < transaccionDetalle.det_dcmValor_SI)
                            {
                                baseImp = Convert.ToDecimal(0.0M);
                            }

                            //Determinar la base IVa 0 en el plan de pago
                            if (transaccionDetalle.det_dcmValor_CI == transaccionDetalle.det_dcmValor_SI)
                            {
                                // baseIVA0 is 0 when the values match and otherwise the smaller of
                                // CI and SI; it is sent as SHOPPER_VAL_BASEIMP. With CI 11.20 and
                                // SI 10.00 it is 10.00, the same taxed base CheckoutID computes
                                // for those amounts.
                                baseIVA0 = Convert.ToDecimal(0.0M);
                            }
                            else if (transaccionDetalle.det_dcmValor_CI > transaccionDetalle.det_dcmValor_SI)
                            {
                                baseIVA0 = Convert.ToDecimal(transaccionDetalle.det_dcmValor_SI);
                            }
                            else if (transaccionDetalle.det_dcmValor_CI < transaccionDetalle.det_dcmValor_SI)
                            {
                                baseIVA0 = Convert.ToDecimal(transaccionDetalle.det_dcmValor_CI);
                            }

                            // The difference CI - SI becomes the tax when positive, so 11.20 -
                            // 10.00 gives iva 1.20. A negative difference matches neither branch
                            // below and leaves iva at its initial 0.
                            rest = Convert.ToDecimal((transaccionDetalle.det_dcmValor_CI) - (transaccionDetalle.det_dcmValor_SI));

                            //Determinar valor del IVA
                            if (rest == 0)
                            {
                                iva = Convert.ToDecimal(0.0M);
                            }
                            else if (rest > 0)
                            {
                                iva = Convert.ToDecimal(rest);
                            }


                            string TotalPaymentPlan = "";
                            string SHOPPER_VAL_BASEIMP = "";
                            string SHOPPER_VAL_IVA = "";
                            string SHOPPER_VAL_BASE0 = "";

                            // Same rounding and comma-to-dot conversion as CheckoutID. With CI
                            // 11.20 and SI 10.00, the strings before padding are amount "11.2",
                            // SHOPPER_VAL_BASEIMP "10", SHOPPER_VAL_BASE0 "0" and SHOPPER_VAL_IVA
                            // "1.2".
                            TotalPaymentPlan = Convert.ToString(Math.Round(Convert.ToDouble(TotalPaymentPlanValue), 2)).Replace(",", ".");
                            SHOPPER_VAL_BASEIMP = Convert.ToString(Math.Round(Convert.ToDouble(baseIVA0), 2)).Replace(",", "."); //SON DECIMALES INTERCAMBIADOS
                            SHOPPER_VAL_BASE0 = Convert.ToString(Math.Round(Convert.ToDouble(baseImp), 2)).Replace(",", ".");            //SON DECIMALES INTERCAMBIADOS
                            SHOPPER_VAL_IVA = Convert.ToString(Math.Round(Convert.ToDouble(iva), 2)).Replace(",", ".");


                            int TotalPaymentPlanFormat = 0;
                            int SHOPPER_VAL_BASEIMP_Format = 0;
                            int SHOPPER_VAL_IVA_Format = 0;
                            int SHOPPER_VAL_BASE0_Format = 0;


                            // Unlike CheckoutID, this padding also covers whole numbers. A
                            // one-element split gets ".00" appended and a one-digit fraction gets
                            // "0", so the example becomes 11.20, 10.00, 0.00 and 1.20, each with
                            // two decimals.
                            string[] arrTotalPaymentPlan = TotalPaymentPlan.Split('.');
                            string[] arrSHOPPER_VAL_BASEIMP = SHOPPER_VAL_BASEIMP.Split('.');
                            string[] arrSHOPPER_VAL_BASE0 = SHOPPER_VAL_BASE0.Split('.');
                            string[] arrSHOPPER_VAL_IVA = SHOPPER_VAL_IVA.Split('.');

                            if (arrTotalPaymentPlan != null && arrSHOPPER_VAL_BASEIMP != null && arrSHOPPER_VAL_BASE0 != null && arrSHOPPER_VAL_IVA != null)
                            {
                                if (arrTotalPaymentPlan.Length > 1)
                                {
                                    if (arrTotalPaymentPlan[1] != null && arrTotalPaymentPlan[1] != "")
                                    {
                                        TotalPaymentPlanFormat = arrTotalPaymentPlan[1].Length;
                                        if (TotalPaymentPlanFormat == 1)
                                        {
                                            TotalPaymentPlan = TotalPaymentPlan + "0";
                                        }
                                    }
                                }
                                else if (arrTotalPaymentPlan.Length == 1)
                                {
                                    TotalPaymentPlan = TotalPaymentPlan + ".00";
                                }

                                if (arrSHOPPER_VAL_BASEIMP.Length > 1)
                                {
                                    if (arrSHOPPER_VAL_BASEIMP[1] != null && arrSHOPPER_VAL_BASEIMP[1] != "")
                                    {
                                        SHOPPER_VAL_BASEIMP_Format = arrSHOPPER_VAL_BASEIMP[1].Length;
                                        if (SHOPPER_VAL_BASEIMP_Format == 1)
                                        {
                                            SHOPPER_VAL_BASEIMP = SHOPPER_VAL_BASEIMP + "0";
                                        }
                                    }
                                }
                                else if (arrSHOPPER_VAL_BASEIMP.Length == 1)
                                {
                                    SHOPPER_VAL_BASEIMP = SHOPPER_VAL_BASEIMP + ".00";
                                }

                                if (arrSHOPPER_VAL_IVA.Length > 1)
                                {
                                    if (arrSHOPPER_VAL_IVA[1] != null && arrSHOPPER_VAL_IVA[1] != "")
                                    {
                                        SHOPPER_VAL_IVA_Format = arrSHOPPER_VAL_IVA[1].Length;
                                        if (SHOPPER_VAL_IVA_Format == 1)
                                        {
                                            SHOPPER_VAL_IVA = SHOPPER_VAL_IVA + "0";
                                        }
                                    }
                                }
                                else if (arrSHOPPER_VAL_IVA.Length == 1)
                                {
                                    SHOPPER_VAL_IVA = SHOPPER_VAL_IVA + ".00";
                                }

                                if (arrSHOPPER_VAL_BASE0.Length > 1)
                                {
                                    if (arrSHOPPER_VAL_BASE0[1] != null && arrSHOPPER_VAL_BASE0[1] != "")
                                    {
                                        SHOPPER_VAL_BASE0_Format = arrSHOPPER_VAL_BASE0[1].Length;
                                        if (SHOPPER_VAL_BASE0_Format == 1)
                                        {
                                            SHOPPER_VAL_BASE0 = SHOPPER_VAL_BASE0 + "0";
                                        }
                                    }
                                }
                                else if (arrSHOPPER_VAL_BASE0.Length == 1)
                                {
                                    SHOPPER_VAL_BASE0 = SHOPPER_VAL_BASE0 + ".00";
                                }

                            }


                            //Construccion del requerimiento para Datafast
                            string payment_data_recurrent = "entityId=" + dataComerce.merchantID
                                 + "&amount=" + TotalPaymentPlan
                                 + "&currency=" + CurrencyVariables
                                 + "&paymentType=DB"
                                 + "&risk.parameters[USER_DATA2]=Empresa"
                                 + "&merchantTransactionId=" + referencia
                                 + "&customParameters[SHOPPER_MID]=" + dataComerce.identifier
                                 + "&customParameters[SHOPPER_TID]=" + dataComerce.transactionalKey
                                 + "&customParameters[SHOPPER_ECI]=" + SHOPPER_ECI
                                 + "&customParameters[SHOPPER_PSERV]=" + SHOPPER_PSERV
                                 + "&customParameters[SHOPPER_VAL_BASE0]=" + SHOPPER_VAL_BASE0
                                 + "&customParameters[SHOPPER_VAL_BASEIMP]=" + SHOPPER_VAL_BASEIMP
                                 + "&customParameters[SHOPPER_VAL_IVA]=" + SHOPPER_VAL_IVA
                                 + "&customParameters[SHOPPER_VERSIONDF]=2"
                                 + "&risk.parameters[USER_DATA1]=REPEATED";
                                

                            // Apart from the computed fields, this body differs from
                            // cobrarPagoRecurrente's only by the extra
                            // risk.parameters[USER_DATA1]=REPEATED. The testMode=EXTERNAL rule for
                            // gateway 7 and the trailing recurringType=REPEATED are the same.
                            if (PaymenGatewayCode == 7)
                            {
                                payment_data_recurrent = payment_data_recurrent + "&testMode=EXTERNAL";
                            }

                            payment_data_recurrent = payment_data_recurrent + "&recurringType=REPEATED";

                            string apiUrl = fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                            string resourcePath = "/v1/registrations/";
                            string registrationId = TarjetaTokenizada;

                            var path = apiUrl + resourcePath + registrationId + "/payments";

                            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(payment_data_recurrent);
                            System.Net.HttpWebRequest request = (HttpWebRequest)WebRequest.Create(path.Trim());
                            request.Method = "POST";
                            request.Headers["Authorization"] = "Bearer " + dataComerce.accountID;
                            request.ContentType = "application/x-www-form-urlencoded";
                            System.IO.Stream PostData = request.GetRequestStream();
                            PostData.Write(buffer, 0, buffer.Length);
                            PostData.Close();


                            using (System.Net.HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                            {
                                System.IO.Stream responseData = response.GetResponseStream();
                                System.IO.StreamReader reader = new System.IO.StreamReader(responseData);

                                var json = new JavaScriptSerializer();
                                // The whole reply is kept, not just the result code, and returned
                                // at the end so the caller can judge approval.
                                data = json.Deserialize<Dictionary<string, object>>(reader.ReadToEnd());
                                reader.Close();
                                responseData.Close();
                                
                            }
                        }
                        catch (WebException e)
                        {
                            // An HTTP error is not rethrown here. The error body, read with
                            // StreamReader's default UTF-8 decoding, is parsed as JSON and
                            // returned like a normal reply, so a rejected charge reaches the
                            // caller as a dictionary. A body that is not valid JSON makes
                            // Deserialize throw from inside this catch.
                            HttpWebResponse errorResponse = e.Response as System.Net.HttpWebResponse;

                            using (StreamReader flujoEntrada = new StreamReader(errorResponse.GetResponseStream()))
                            {
                                var json = new JavaScriptSerializer();
                                data = json.Deserialize<Dictionary<string, object>>(flujoEntrada.ReadToEnd());
                                flujoEntrada.Close();
                            }

                            return data;
                        }
                        //Finalizar la transaccion de cobro
                    }
                    else
                    {
                        throw new Exception("No se encontro la transacción de detalle del cobro");
                    }
                }
                else
                {
                    throw new Exception("No se encontro la transacción de cobro");
                }
            }
            else
            {
                throw new Exception("No hay datos de comercio configurados");
            }

            // Reached after a successful POST, when data holds the deserialized success reply.
            return data;
        }
    }
}
