// using DataBase;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
// using NorriVo.Models.Request.PaymentBasicDebit.Response;  (namespace not in the project; nothing here uses it)
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;
// using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PaymentBasicDebit.Request;  (namespace not in the project; nothing here uses it)
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
// using Solnotra.NorriVo.BLL;  (namespace not in the project; nothing here uses it)
// using Solnotra.NorriVo.Controller;  (namespace not in the project; nothing here uses it)
// using Solnotra.NorriVo.DAL;  (namespace not in the project; nothing here uses it)
// using Solnotra.NorriVo.Utils;  (namespace not in the project; nothing here uses it)
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Script.Serialization;
using System.Xml;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU: IPaymentGateway
    {
        /// <summary>
        /// Looks up a stored transaction by reference and gym code and returns its status as a
        /// TransactionInformationPlaceToPay. For automatic debits the answer is built entirely from
        /// stored fields, with no network call. Otherwise a JSON query built from the transaction
        /// detail is posted to the gateway's reports service. The XML reply is converted to JSON,
        /// mapped through convertToTransactionInformationPay, and both raw and mapped forms are
        /// logged. Errors whose message contains "SSL/TLS" trigger at most one recursive retry,
        /// coordinated through the instance fields reintentoSSL and contador, so concurrent calls
        /// on one object share that state.
        /// </summary>
        public TransactionInformationPlaceToPay getTransactionUsed(string reference, int cdgimnasio, bool automaticDebit)
        {
            // A first call starts with contador false and a retry starts with it true. It also
            // becomes true when the second GetResponse in the inner catch succeeds.
            contador = reintentoSSL;
            // The flag is cleared right after being read, so only the call made straight after an
            // SSL failure sees it; any later unrelated call starts as a first attempt.
            reintentoSSL = false;
            try
            {
                TransactionInformationPlaceToPay response = new TransactionInformationPlaceToPay();

                PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
                PEL_Transaccion transaccion = new PEL_Transaccion();
                PEL_TransaccionDetalle transaccionDetalle = new PEL_TransaccionDetalle();
                transaccion = transaccionesBll.Get(reference, cdgimnasio);
                // The detail is only used by the non-automatic path to build the reports query.
                transaccionDetalle = transaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                // Only the header is checked; a null detail is passed on to RequestTransactionPayU
                // as it is.
                if (transaccion == null)
                {
                    // This message has no "SSL/TLS" text, so the outer catch rethrows it without a
                    // retry.
                    throw new Exception("No se encontró la transacción enviada");
                }


                if (automaticDebit == true)
                {
                    subscriptionAnswerPlaceToPay subscription = new subscriptionAnswerPlaceToPay();
                    List<processorFieldsPlaceToPay> instrumentList = new List<processorFieldsPlaceToPay>();
                    processorFieldsPlaceToPay tokenPlaceToPay = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay brandPlaceToPay = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay lastDigitsPlaceToPay = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay validUntilPlaceToPay = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay franchiseNamePlaceToPay = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay installmentsPlaceToPay = new processorFieldsPlaceToPay();
                    tokenPlaceToPay.displayOn = "";
                    tokenPlaceToPay.keyword = "token";
                    tokenPlaceToPay.value = transaccion.tran_strTokenUtilizado;
                    brandPlaceToPay.displayOn = "";
                    brandPlaceToPay.keyword = "franchise";
                    brandPlaceToPay.value = transaccion.tran_strCodigoFranquicia;
                    lastDigitsPlaceToPay.displayOn = "";
                    lastDigitsPlaceToPay.keyword = "lastDigits";
                    lastDigitsPlaceToPay.value = transaccion.LastDigits;
                    validUntilPlaceToPay.displayOn = "";
                    validUntilPlaceToPay.keyword = "validUntil";
                    // The year gets a "20" prefix and the day is fixed at 28; for example, year 27
                    // and month 5 give "2027/5/28".
                    validUntilPlaceToPay.value = "20" + transaccion.YearExpirate + "/" + transaccion.MonthExpirate + "/28";
                    franchiseNamePlaceToPay.displayOn = "";
                    franchiseNamePlaceToPay.keyword = "franchiseName";
                    franchiseNamePlaceToPay.value = transaccion.tran_strCodigoFranquicia;
                    installmentsPlaceToPay.displayOn = "";
                    installmentsPlaceToPay.keyword = "installments";
                    installmentsPlaceToPay.value = transaccion.Quote.ToString();
                    instrumentList.Add(tokenPlaceToPay);
                    instrumentList.Add(brandPlaceToPay);
                    instrumentList.Add(lastDigitsPlaceToPay);
                    instrumentList.Add(validUntilPlaceToPay);
                    instrumentList.Add(franchiseNamePlaceToPay);
                    instrumentList.Add(installmentsPlaceToPay);
                    subscription.instrument = instrumentList;
                    subscription.type = "";
                    // The same helper is called here with "OK" and below with "APPROVED", so the
                    // subscription and the response can carry different status labels for the same
                    // stored state.
                    subscription.status = getStatusSubscription(transaccion.tran_strEstado, "OK", transaccion.tran_strReasonText, transaccion.tran_strReasonCode);
                    response.status = getStatusSubscription(transaccion.tran_strEstado, "APPROVED", transaccion.tran_strReasonText, transaccion.tran_strReasonCode);
                    response.requestId = transaccion.tran_intTransactionId;
                    response.requestId_String = transaccion.strTransactionId;
                    response.subscription = subscription;
                    return response;
                }

                var request = new RequestTransactionPayU(transaccionDetalle);
                var json = JsonConvert.SerializeObject(request);

                // The base URL comes from the gateway configuration tied to this transaction's gym
                // and reference, and the reports service path is appended to it.
                var urlApi = fun.getPaymenGatewayCodeByTransaction(transaccion.cdgimnasio, transaccion.tran_strReferencia).UrlApi;
                var servicio = "/reports-api/4.0/service.cgi";

                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(urlApi + servicio);
                httpRequest.ContentType = "application/json";
                httpRequest.Method = "POST";
                //SERVICIO DEJO DE SOPORTAR EL PROTOCOLO TSL 1.0
                //A PARTIR DEL 20 DE DICIEMBRE ASI SE DEBE DE IMPLEMENTAR
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // The whole body is written and the stream closed before GetResponse is called,
                // which sends the request.
                using (StreamWriter streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
                {

                    streamWriter.Write(json);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                try
                {
                    //timeout
                    httpRequest.Timeout = 200000;
                    HttpWebResponse httpResponse;

                    // A failed first GetResponse is retried once at once, with no delay; if that
                    // also fails, the exception goes to the catch below.
                    try
                    {
                        httpRequest.Timeout = 200000;
                        httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                        // A success on the second attempt marks this call as already retried, so a
                        // later SSL error in this call is rethrown rather than retried.
                        contador = true;
                    }



                    // GetResponse throws a WebException for error status codes, so this test only
                    // splits 200 from other non-error codes.
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        StreamReader reader = new StreamReader(httpResponse.GetResponseStream());
                        string jsonData = reader.ReadToEnd();

                        XmlDocument json_Xml = new XmlDocument();
                        // The reply is parsed as XML even though the variable is named as JSON; a
                        // non-XML body throws here and falls to the catch below.
                        json_Xml.LoadXml(jsonData);

                        // Serializa el XmlDocument a un string JSON.
                        string jsonN1 = Newtonsoft.Json.JsonConvert.SerializeXmlNode(json_Xml);

                        // The result is a dynamic Newtonsoft token whose property names follow the
                        // XML element names.
                        dynamic respose = JsonConvert.DeserializeObject(jsonN1);

                        var paymentResponsePeU = new TransactionInformationPayU();

                        try
                        {
                            // The empty TransactionInformationPayU is handed to the mapper, and
                            // its result replaces the empty response created at the start.
                            response = convertToTransactionInformationPay(paymentResponsePeU, respose);
                            var responseJson = JsonConvert.SerializeObject(response).ToString();
                            fun.saveLogResponseApiPAYU(respose.ToString(), responseJson, "getTransactionUsed", reference, cdgimnasio);
                        }
                        catch
                        {
                            // If conversion fails, the error is passed on to the caller and
                            // nothing is logged.
                            paymentResponsePeU = JsonConvert.DeserializeObject<TransactionInformationPayU>(respose.paymentResponse.ToString());
                            // The rethrow keeps the original exception and stack.
                            throw;
                        }


                        // The response is only disposed after mapping and logging have both
                        // succeeded.
                        httpResponse.Dispose();
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");
                    }
                }
                catch (Exception ex)
                {
                    #region contingencia
                    // Errors thrown from here also pass through the outer catch, which runs the
                    // same test again. The recursive call leaves contador true, so an error
                    // escaping it is rethrown there rather than retried again.
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        if (contador == false)
                        {
                            reintentoSSL = true;
                            // Trace: a first call has contador false and hits an SSL error, so
                            // reintentoSSL becomes true. The recursive call copies that into
                            // contador and clears reintentoSSL. A second SSL error in that call is
                            // then rethrown.
                            return getTransactionUsed(reference, cdgimnasio, automaticDebit);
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
                    #endregion

                }

                // Reached only through the 200 branch, so this returns the mapped and logged
                // response.
                return response;
            }
            catch (Exception e)
            {

                // This catch also covers failures before the inner try, such as the transaction
                // lookup, building the query, fetching the URL and writing the request stream, and
                // applies the same single-retry rule to them.
                if (e.Message.Contains("SSL/TLS"))
                {
                    if (contador == false)
                    {
                        reintentoSSL = true;
                        return getTransactionUsed(reference, cdgimnasio, automaticDebit);
                    }
                    else
                    {
                        throw e;
                    }
                }
                else
                {
                    throw e;

                }
            }
        }


    }
}
