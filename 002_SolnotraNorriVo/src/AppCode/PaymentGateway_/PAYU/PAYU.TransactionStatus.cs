/*
 * Queries the PayU reports service for a transaction's state, and maps a transaction stored for a
 * gym into the shared response type. The two public methods build a RequestTransactionPayU and
 * POST it as JSON to the gateway URL configured for the gym, then read back an XML reply.
 * getTransactionLost turns that reply into a TransactionInformationPlaceToPay through
 * convertToTransactionInformationPayResponse and logs it, while getStatusTransaction returns the
 * raw XML text. Both use the fields reintentoSSL and contador to allow one recursive retry when an
 * error message mentions SSL/TLS. getResponsePayByTransaction instead reads the local database and
 * translates its Spanish state names into the status codes of the response type.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
// using Solnotra.NorriVo.AppCode.PaymentGateway_.BankExperts;  (namespace not in the project; nothing here uses it)
// using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.Encuesta;  (namespace not in the project; nothing here uses it)
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU : IPaymentGateway
    {
        /// <summary>
        /// Get info transaction del banco 
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        public TransactionInformationPlaceToPay getTransactionLost(int cdgimnasio, string reference, int sucursal)
        {
            // reintentoSSL is true only when this call is the SSL retry made by one of the catch
            // blocks below. Copying it into contador and clearing it means a retry cannot start
            // another retry, and the next fresh call starts with a retry allowed again.
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                TransactionInformationPlaceToPay paymentInformation = new TransactionInformationPlaceToPay();
                // The fourth argument is fixed at 2 here, while getStatusTransaction passes the
                // caller's paymentmethodID in the same position.
                dynamic CREATE_TRANSACTION = new RequestTransactionPayU(cdgimnasio, reference, sucursal, 2);
                string json = JsonConvert.SerializeObject(CREATE_TRANSACTION);

                // The API base URL comes from the gateway settings of the given gym, so each gym
                // can point at its own endpoint.
                var paymenGateway = fun.getPaymenGatewayCodeByGym(cdgimnasio);
                string baseAddress = paymenGateway.UrlApi;
                string apiLocation = "/reports-api/4.0/service.cgi";

                //INVOCACIÓN DEL WEBSERVICE
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(baseAddress + apiLocation);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";

                // This sets the TLS version for the whole process, and it must run before
                // GetRequestStream, which opens the connection.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                //escribimos el content
                using (var sw = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    sw.Write(json);
                    sw.Flush();
                    sw.Dispose();
                    sw.Close();
                }
                try
                {
                    httpWebRequest.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        httpWebRequest.Timeout = 200000;
                        httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    }
                    catch
                    {
                        // Any failure of the first GetResponse triggers one immediate second
                        // attempt on the same request. If that attempt succeeds, contador becomes
                        // true, so a later SSL/TLS error in this call is not retried. If it fails,
                        // its exception goes to the catch below.
                        httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        contador = true;
                    }
                    if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var streamReader = new StreamReader(httpResponse.GetResponseStream());
                        var result = streamReader.ReadToEnd();
                        XmlDocument doc = new XmlDocument();
                        // The reports service replies with XML. Converting it to JSON text and
                        // then into a dynamic JSON tree lets the converter read elements by name
                        // as properties.
                        doc.LoadXml(result);

                        string jsonText = JsonConvert.SerializeXmlNode(doc);
                        dynamic deserializedObject = JsonConvert.DeserializeObject(jsonText);

                        TransactionInformationPayU ResponseFromWebService = new TransactionInformationPayU();
                        // Errors while converting or logging are swallowed. In that case the
                        // caller gets the empty TransactionInformationPlaceToPay created at the
                        // start instead of an exception.
                        try
                        {
                            paymentInformation = convertToTransactionInformationPayResponse(deserializedObject);

                            var res = JsonConvert.SerializeObject(paymentInformation).ToString();
                            // The log stores both the converted reply and the serialized result,
                            // keyed by method name, reference and gym.
                            fun.saveLogResponseApiPAYU(deserializedObject.ToString(), res, "getTransactionLost", reference, cdgimnasio);
                        }
                        catch (Exception) { }
                        httpResponse.Dispose();
                    }
                    else
                    {
                        throw new Exception(string.Concat("Error en la respuesta de la pasarela de pago. error(", (int)httpResponse.StatusCode, ")"));
                    }
                }
                catch (Exception e)
                {
                    // Only exceptions whose message contains SSL/TLS are retried, and only when
                    // contador is false. Every other error is rethrown to the outer catch.
                    if (e.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            // The recursive call starts with contador set to true, so it makes
                            // no further retry.
                            reintentoSSL = true;
                            return getTransactionLost(cdgimnasio, reference, sucursal);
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
                return paymentInformation;
            }
            catch (Exception e)
            {
                // The outer catch handles errors raised before the inner try, such as the gateway
                // lookup or opening the request stream, with the same one-retry rule. Errors
                // rethrown by the inner catch arrive here with contador already true or with a
                // non-SSL message, so they pass straight up. For example, a second SSL failure
                // inside the recursive call leaves contador true and is rethrown rather than
                // retried.
                if (e.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getTransactionLost(cdgimnasio, reference, sucursal);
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

        /// <summary>
        /// Metodo que traer la información completa de la consulta de pago del payU.
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="sucursal"></param>
        /// <returns>objeto de consulta api payU</returns>
        public string getStatusTransaction(int cdgimnasio, string reference, int sucursal, int paymentmethodID)
        {
            // This is the same retry handshake as in getTransactionLost: only a call started from
            // the SSL catch blocks has reintentoSSL set.
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                TransactionInformationPlaceToPay paymentInformation = new TransactionInformationPlaceToPay();
                dynamic CREATE_TRANSACTION = new RequestTransactionPayU(cdgimnasio, reference, sucursal, paymentmethodID);
                string json = JsonConvert.SerializeObject(CREATE_TRANSACTION);

                var paymenGateway = fun.getPaymenGatewayCodeByGym(cdgimnasio);
                string baseAddress = paymenGateway.UrlApi;
                string apiLocation = "/reports-api/4.0/service.cgi";

                //INVOCACIÓN DEL WEBSERVICE
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(baseAddress + apiLocation);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.Method = "POST";
                string result = "";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                //escribimos el content
                using (var sw = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    sw.Write(json);
                    sw.Flush();
                    sw.Dispose();
                    sw.Close();
                }
                try
                {
                    httpWebRequest.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        httpWebRequest.Timeout = 200000;
                        httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        contador = true;
                    }
                    if (httpResponse.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        var streamReader = new StreamReader(httpResponse.GetResponseStream());
                        result = streamReader.ReadToEnd();
                        XmlDocument doc = new XmlDocument();
                        // LoadXml throws on a body that is not well-formed XML, so such a reply
                        // goes to the catch below instead of being returned. The value returned is
                        // the raw XML text, not the parsed form.
                        doc.LoadXml(result);
                        string jsonText = JsonConvert.SerializeXmlNode(doc);
                        var deserializedObject = JsonConvert.DeserializeObject(jsonText);

                        return result;
                    }
                    else
                    {
                        throw new Exception(string.Concat("Error en la respuesta de la pasarela de pago. error(", (int)httpResponse.StatusCode, ")"));
                    }
                }
                catch (Exception e)
                {
                    // As in getTransactionLost, the recursive call inherits reintentoSSL as
                    // contador, which limits SSL retries to one per top-level call.
                    if (e.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return getStatusTransaction(cdgimnasio, reference, sucursal, paymentmethodID);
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
            catch (Exception e)
            {
                if (e.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getStatusTransaction(cdgimnasio, reference, sucursal, paymentmethodID);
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

        /// <summary>
        /// metodo privado para convertir la transacción guardada en la base de datos del gym
        /// en el objeto general de respuesta de pago
        /// </summary>
        /// <param name="reference"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        private TransactionInformationPlaceToPay getResponsePayByTransaction(string reference, int cdgimnasio)
        {
            try
            {
                // The transaction is looked up by reference in the gym's own data. A missing row
                // is turned into an exception rather than an empty result.
                PEL_TransaccionesBll getForRef = new PEL_TransaccionesBll(cdgimnasio);
                global::NorriVo.Core.DAL.PEL_Transaccion traPayU = new global::NorriVo.Core.DAL.PEL_Transaccion();
                traPayU = getForRef.Get(reference, cdgimnasio);

                if (traPayU == null)
                {
                    throw new Exception("No se encontró transacción enviada");
                }

                TransactionInformationPlaceToPay placeToPayPaymentRequestResult = new TransactionInformationPlaceToPay();
                List<paymentAnswerPlaceToPay> answerPayU = new List<paymentAnswerPlaceToPay>();
                paymentAnswerPlaceToPay answer = new paymentAnswerPlaceToPay();
                statusPlaceToPay st = new statusPlaceToPay();
                statusPlaceToPay status = new statusPlaceToPay();

                // The switch compares exact, case-sensitive strings. For example, "RECHAZADA"
                // becomes "REJECTED", while any other value, such as lower-case "aprobada", is
                // copied through unchanged.
                switch (traPayU.tran_strEstado)
                {
                    case "APROBADA":
                        st.status = "APPROVED";
                        status.status = "APPROVED";
                        break;

                    case "PENDIENTE":
                        st.status = "PENDING";
                        status.status = "PENDING";
                        break;

                    case "RECHAZADA":
                        st.status = "REJECTED";
                        status.status = "REJECTED";
                        break;
                    case "FALLIDA":
                        st.status = "FAILED";
                        status.status = "FAILED";
                        break;
                    default:
                        st.status = traPayU.tran_strEstado;
                        status.status = traPayU.tran_strEstado;
                        break;
                }

                // The same status text is set on the single payment entry and on the top-level
                // result, and the entry's receipt is set to an empty string.
                answer.status = st;
                answer.receipt = "";
                answerPayU.Add(answer);

                placeToPayPaymentRequestResult.status = status;
                // requestId is fixed at 1, and the transaction id kept in the stored row goes into
                // requestId_String.
                placeToPayPaymentRequestResult.requestId = 1;
                placeToPayPaymentRequestResult.requestId_String = traPayU.strTransactionId;
                placeToPayPaymentRequestResult.payment = answerPayU;

                return placeToPayPaymentRequestResult;
            }
            catch (Exception e)
            {
                // Any error, including the not-found case above, is rethrown to the caller.
                throw e;
            }

        }

    }
}
