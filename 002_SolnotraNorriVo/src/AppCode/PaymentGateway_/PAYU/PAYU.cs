/*
 * Builds links to the application's own PAYU pages and reports a transaction's state, either from
 * stored card data or from the PayU reports API. getSession and getSessionSubscription make no
 * gateway call: they compose URLs from the current request's authority and application path, and
 * getSession also puts the reference in the ASP.NET session. getTransaction loads the stored
 * transaction by reference. For automatic debit it answers from the saved token and card fields;
 * otherwise it posts a query, turns the XML reply into JSON and hands it to
 * convertToTransactionInformationPay. The contador and reintentoSSL fields live on the instance
 * and link a call to its single recursive retry after an SSL/TLS failure.
 */
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.Pagos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net;
using System.Web;
using System.Xml;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU : IPaymentGateway
    {
        /// <summary>
        /// Gives getTransaction the gateway API base URL for a transaction and writes the response
        /// log.
        /// </summary>
        Funciones fun = new Funciones();
        /// <summary>
        /// True when the current getTransaction call may not retry again. It is set from
        /// reintentoSSL on entry, or after a second GetResponse succeeds.
        /// </summary>
        bool contador = false;
        /// <summary>
        /// Set just before the recursive retry so that call starts with contador true. Every
        /// getTransaction clears it on entry, so it never carries over to a later, unrelated call.
        /// </summary>
        bool reintentoSSL = false;

    public PAYU()
        {

        }

        /// <summary>
        /// Metodo que obtiene los datos de session para redirijir al gateway
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public eSessionPay getSession(DatosPago dp, bool renueve)
        {
            try
            {
                eSessionPay ret = new eSessionPay();
                string page = "";
                // The landing page gives this payment's data only to the session that started it.
                HttpContext.Current.Session["ReferenciaPAYU"] = dp.reference;

                // Value 2 leads to the subscription page with a start date, and 1 leads to the
                // collection page in iframe mode. Any other value returns an eSessionPay with none
                // of its fields assigned here.
                if (dp.automaticDebit == 2)
                {
                    // No gateway session is created at this point, so the status strings are empty
                    // and both request ids are zero.
                    ret.status = new eStatus() { status = "", date = DateTime.Now.Date.ToString(), message = "", reason = "" };
                    ret.requestID = 0;
                    ret.requestID_String = "0";
                    ret.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + 
                        HttpContext.Current.Request.ApplicationPath + 
                        "/PaymentGateway/PAYU/PAYUSubscription.aspx?id=" + dp.cdgimnasio + 
                        "&ref=" + dp.reference + 
                        "&initDate=" + dp.initDate.ToString("yyyy-MM-dd") + "&rn=" + renueve.ToString();
                    
                }
                else if (dp.automaticDebit == 1)
                {
                    ret.status = new eStatus() { status = "", date = DateTime.Now.Date.ToString(), message = "", reason = "" };
                    ret.requestID = 0;
                    ret.requestID_String = "0";
                    // Same base as the subscription link, but with no start date and with
                    // iframe=true appended.
                    ret.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) +
                                HttpContext.Current.Request.ApplicationPath +
                                "/PaymentGateway/PAYU/PAYUCollect.aspx?id=" + dp.cdgimnasio + 
                                "&ref=" + dp.reference +
                                "&rn=" + renueve.ToString() + "&iframe=true";
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Metodo que obtiene los datos de session para redirijir al gateway
        /// </summary>
        /// <param name="dp"></param>
        /// <returns></returns>
        public eSessionPay getSessionSubscription(DatosPago dp, string page)
        {
            try
            {
                eSessionPay ret = new eSessionPay();
                string redirect = "";

                ret.status = new eStatus() { status = "", date = DateTime.Now.Date.ToString(), message = "", reason = "" };
                ret.requestID = 0;
                ret.requestID_String = "0";
                // Uses the same URL scheme as getSession, but points to the token page and carries
                // no renewal flag or start date.
                ret.processUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) +
                            HttpContext.Current.Request.ApplicationPath + 
                            "/PaymentGateway/PAYU/PAYUSubscriptionToken.aspx?id=" + dp.cdgimnasio +
                            "&ref=" + dp.reference;

                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Metodo que obtiene los datos de la transaccion por la referencia
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        public TransactionInformationPlaceToPay getTransaction(string reference, int cdgimnasio, bool automaticDebit)
        {
            // A first call starts with contador false and the single SSL/TLS retry starts with it
            // true. It also becomes true when the first GetResponse throws and the second succeeds.
            contador = reintentoSSL;
            reintentoSSL = false;

            try
            {
                TransactionInformationPlaceToPay ret = new TransactionInformationPlaceToPay();
                PEL_TransaccionesBll objB = new PEL_TransaccionesBll(cdgimnasio);
                global::NorriVo.Core.DAL.PEL_Transaccion tran = new global::NorriVo.Core.DAL.PEL_Transaccion();
                global::NorriVo.Core.DAL.PEL_TransaccionDetalle tranDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
                // Header and detail are both fetched by reference. Only the header is checked for
                // null, and the detail becomes the API request body further down.
                tran = objB.GetTransactionByReferencia(reference, cdgimnasio);
                tranDetalle = objB.GetTransactionDetalleByReferencia(reference, cdgimnasio);

                if (tran == null)
                    throw new Exception("No se encontró la transacción enviada");

                // Automatic debit is answered entirely from stored fields with no HTTP call, so
                // the retry logic below never runs for it.
                if (automaticDebit == true)
                {
                    subscriptionAnswerPlaceToPay subscription = new subscriptionAnswerPlaceToPay();
                    List<processorFieldsPlaceToPay> list_response = new List<processorFieldsPlaceToPay>();
                    processorFieldsPlaceToPay tokenField = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay franchiseField = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay lastDigitsField = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay validUntilField = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay installmentsField = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay franchiseNameField = new processorFieldsPlaceToPay();


                    tokenField = new processorFieldsPlaceToPay();
                    tokenField.displayOn = "";
                    tokenField.keyword = "token";
                    tokenField.value = tran.tran_strTokenUtilizado;

                    franchiseField = new processorFieldsPlaceToPay();
                    franchiseField.displayOn = "";
                    franchiseField.keyword = "franchise";
                    franchiseField.value = tran.tran_strCodigoFranquicia;

                    lastDigitsField = new processorFieldsPlaceToPay();
                    lastDigitsField.displayOn = "";
                    lastDigitsField.keyword = "lastDigits";
                    lastDigitsField.value = tran.LastDigits;

                    validUntilField = new processorFieldsPlaceToPay();
                    validUntilField.displayOn = "";
                    validUntilField.keyword = "validUntil";
                    // Expiry becomes day 28 of the stored month with "20" in front of the year:
                    // YearExpirate "27" and MonthExpirate "05" give "2027/05/28".
                    validUntilField.value = "20"+tran.YearExpirate + "/" + tran.MonthExpirate + "/" + "28";

                    franchiseNameField = new processorFieldsPlaceToPay();
                    franchiseNameField.displayOn = "";
                    franchiseNameField.keyword = "franchiseName";
                    franchiseNameField.value = tran.tran_strCodigoFranquicia;

                    installmentsField = new processorFieldsPlaceToPay();
                    installmentsField.displayOn = "";
                    installmentsField.keyword = "installments";
                    installmentsField.value = tran.Quote.ToString();

                    list_response.Add(tokenField);
                    list_response.Add(franchiseField);
                    list_response.Add(lastDigitsField);
                    list_response.Add(validUntilField);
                    list_response.Add(franchiseNameField);
                    list_response.Add(installmentsField);

                    subscription.instrument = list_response;
                    subscription.type = "";

                    // The same stored state, reason text and code go through getStatusSubscription
                    // twice, with "OK" for the subscription and "APPROVED" for the outer result.
                    subscription.status = getStatusSubscription(tran.tran_strEstado, "OK", tran.tran_strReasonText, tran.tran_strReasonCode);

                    ret.status = getStatusSubscription(tran.tran_strEstado, "APPROVED", tran.tran_strReasonText, tran.tran_strReasonCode);
                    ret.requestId = tran.tran_intTransactionId;
                    ret.requestId_String = tran.strTransactionId;
                    ret.subscription = subscription;

                    return ret;
                }

                //Si no es suscription
                var variabless = new RequestTransactionPayU(tranDetalle);

                // The request body is the JSON form of RequestTransactionPayU built from the
                // transaction detail. It is posted to the reports service under the gateway's
                // UrlApi for this transaction.
                string input = JsonConvert.SerializeObject(variabless);
                var urlapi = fun.getPaymenGatewayCodeByTransaction(tran.cdgimnasio, tran.tran_strReferencia).UrlApi;
                string urlServicio = "/reports-api/4.0/service.cgi";
                var httpsWebRequest = (HttpWebRequest)WebRequest.Create(urlapi + urlServicio);
                httpsWebRequest.ContentType = "application/json";
                httpsWebRequest.Method = "POST";
                // ServicePointManager.SecurityProtocol is process-wide, so this puts TLS 1.2 on
                // every later HttpWebRequest in the application domain, not only this one.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // Getting the request stream can already fail on the connection. Such an SSL/TLS
                // failure skips the inner handler and lands in the outer catch.
                using (var streamWriter = new StreamWriter(httpsWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(input);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }

                try
                {
                    // 200000 ms is 200 seconds, applied to the GetResponse calls that follow.
                    httpsWebRequest.Timeout = 200000;

                    HttpWebResponse httpResponse;
                    try
                    {
                        httpsWebRequest.Timeout = 200000;
                        httpResponse = (HttpWebResponse)httpsWebRequest.GetResponse();
                    }
                    catch
                    {
                        // After a first failure the same request is asked once more, and an
                        // exception here goes to the handler below. If it succeeds, contador
                        // blocks a later SSL/TLS retry within this call.
                        httpResponse = (HttpWebResponse)httpsWebRequest.GetResponse();
                        contador = true;
                    }

                    // Get the response
                    if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                        string result = streamReader.ReadToEnd();

                        XmlDocument xdoc = new XmlDocument();
                        // The reply is read as XML, then turned into JSON text and a dynamic
                        // object so the converter can reach nodes by property name.
                        xdoc.LoadXml(result);

                        string jsonText_ = JsonConvert.SerializeXmlNode(xdoc);

                        dynamic jsonStr = JsonConvert.DeserializeObject(jsonText_);

                        TransactionInformationPayU myDeserializedClass = new Entities.PAYU.TransactionInformationPayU();

                        try
                        {
                            // myDeserializedClass goes in empty. The converted result is then
                            // logged together with the raw JSON under the "getTransaction" label.
                            ret = this.convertToTransactionInformationPay(myDeserializedClass, jsonStr);
                            string jsonText = JsonConvert.SerializeObject(ret).ToString();

                            fun.saveLogResponseApiPAYU(jsonStr.ToString(), jsonText, "getTransaction", reference, cdgimnasio);

                        }
                        catch
                        {
                            // A failure in conversion or logging always ends in a rethrow, so the
                            // caller never gets a partial result.
                            myDeserializedClass = JsonConvert.DeserializeObject<TransactionInformationPayU>
                        (jsonStr.paymentResponse.ToString());
                            throw;
                        }

                        httpResponse.Dispose();

                    }
                    else
                    {
                        // The numeric status goes into the message, for example "error(204)".
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");
                    }
                }
                catch (Exception eTest)
                {
                    // Matching is by message text: only a message containing "SSL/TLS" leads to a
                    // retry, and only while contador is false. The recursive call starts with
                    // contador true, so each outer call gets at most one retry.
                    if(eTest.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return getTransaction(reference, cdgimnasio, automaticDebit);
                        }
                        else
                        {
                            throw eTest;
                        }
                    }else
                    {
                        throw eTest;
                    }
                    
                }

                // Reached only on the non-subscription path, after a 200 reply was converted and
                // logged.
                return ret;
            }
            catch (Exception ex)
            {
                // Handles failures from the lookup, from writing the body and from rethrows of the
                // inner handler. If the recursive retry fails, its exception arrives here with
                // contador already left true by that call, so it is rethrown and not retried a
                // second time.
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getTransaction(reference, cdgimnasio, automaticDebit);
                    }
                    else
                    {
                        throw ex;
                    }
                }
                else
                {
                    throw ex;
                }                
            }
        }

    }
}
