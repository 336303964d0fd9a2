/*
 * Talks to the payment gateway's HTTP API to open checkout sessions, query the state of existing
 * sessions and charge subscribed cards. Each public method follows the same path: it builds a JSON
 * body from an entity in the PlaceToPay entities namespace, resolves the gateway base URL through
 * the Funciones helper (by gym, or by stored transaction), POSTs to /api/session,
 * /api/session/{id} or /api/collect, and turns the reply into an eSessionPay, a
 * TransactionInformationPlaceToPay or raw JSON text. Methods that start from a reference first
 * load the stored transaction and its detail through PEL_TransaccionesBll to get the gateway id
 * and the branch. Every method shares the instance fields contador and reintentoSSL, which allow
 * one recursive repeat of the whole exchange when an exception message mentions SSL/TLS. Because
 * those flags are instance fields, overlapping calls on one object would see each other's flags.
 */
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Linq;
using System.Net;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay
{
    public partial class PlaceToPay : IPaymentGateway
    {
        /// <summary>
        /// Each method asks this helper for the gateway configuration and uses its UrlApi as the
        /// base to which the endpoint path is appended as plain text.
        /// </summary>
        Funciones fun = new Funciones();
        /// <summary>
        /// Becomes true when the second GetResponse call in a method returns. The SSL/TLS
        /// handlers read it to choose between calling the method again and rethrowing. A method
        /// sets it on entry from reintentoSSL: false on a first call, true on its single retry.
        /// </summary>
        bool contador = false;
        /// <summary>
        /// Set true by a handler just before it calls its own method again. The called method
        /// copies it into contador on entry and clears it at once, so the retry signal crosses only
        /// one call boundary.
        /// </summary>
        bool reintentoSSL = false;

        /// <summary>
        /// The gateway URL and stored transactions are looked up inside each call, so construction
        /// does no I/O.
        /// </summary>
        public PlaceToPay()
        {
            try
            {
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens a checkout session by POSTing to /api/session and maps the reply into an
        /// eSessionPay. dp.automaticDebit picks the body: 2 builds SubscriptionData, 1 builds
        /// PaymentData, and any other value leaves the body as an empty string. renueve goes to
        /// whichever entity constructor is used. The base URL comes from the gym's configuration.
        /// </summary>
        public eSessionPay getSession(Pagos.DatosPago dp,bool renueve)
        {
            // Copying then clearing means a nested retry started from this call enters with true,
            // while the next unrelated call on the same instance enters with false again.
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                string resultjson = "";
                // The session starts empty and is filled only from a 200 reply, so members the
                // reply lacks keep their default values.
                eSessionPay session = new eSessionPay();
                if (dp.automaticDebit == 2)
                {
                    resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.SubscriptionData(dp,renueve));
                }
                else if (dp.automaticDebit == 1)
                {
                    resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.PaymentData(dp,renueve));
                }

                string url = this.fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).UrlApi;
                string uri = "/api/session";



                // WebRequest.Create only builds the request object; no connection exists until the
                // request stream is opened below.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
                request.ContentType = "application/json";
                request.Method = "POST";
                request.UserAgent = "Fiddler";
                // SecurityProtocol is a process-wide ServicePointManager setting, so this forces
                // TLS 1.2 for every later connection the application opens, not just this request.
                // It must be set before GetRequestStream, which opens the connection and performs
                // the handshake.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // The body has to be fully written and the stream closed before GetResponse is
                // called. A secure-channel failure raised while opening this stream skips the
                // inner handler and reaches the method's outer catch, which applies the same retry
                // rule.
                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(resultjson);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                try
                {

                    // Timeout is in milliseconds, so 200000 gives each GetResponse wait up to 200
                    // seconds.
                    request.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    // The first failure of any kind is swallowed without inspection and
                    // GetResponse runs once more on the same request. If that second call also
                    // throws, its exception, not the first one, is what the handler below tests
                    // for SSL/TLS.
                    try
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                        contador = true;
                    }
                    // HttpWebRequest raises a WebException inside GetResponse for error codes such
                    // as 4xx and 5xx, so this branch only sees replies that came back without one;
                    // any code other than 200 is turned into an exception carrying the number.
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        // The whole body is read into one string before any parsing.
                        StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                        string respose = sr.ReadToEnd();
                        dynamic result = JsonConvert.DeserializeObject(respose);
                        // The status member of the dynamic reply is printed back to JSON text and
                        // parsed again into statusPlaceToPay, so its typed fields can be copied
                        // into eStatus.
                        statusPlaceToPay status1 = JsonConvert.DeserializeObject<statusPlaceToPay>(result.status.ToString());

                        if (result != null && status1 != null)
                        {
                            if (result.status != null)
                            {
                                session.status = new eStatus()
                                {
                                    status = status1.status,
                                    date = status1.date,
                                    message = status1.message,
                                    reason = status1.reason
                                };
                                // When either id is missing, the session is returned with its
                                // status only, and processUrl and requestID_String keep their
                                // defaults.
                                if (result.requestId != null && result.processUrl != null)
                                {
                                    try
                                    {
                                        session.requestID = 0;
                                        // The gateway id is kept as text in requestID_String,
                                        // while requestID stays 0 in this method.
                                        session.requestID_String = result.requestId.Value.ToString();
                                    }
                                    catch (Exception)
                                    {
                                        session.requestID = 0;
                                        session.requestID_String = result.requestId.Value.ToString();
                                    }
                                    // Value takes the plain string out of the JSON token that
                                    // holds the redirect URL.
                                    session.processUrl = result.processUrl.Value;
                                }
                            }
                        }
                    }
                    else
                    {
                        // This message has no SSL/TLS text, so the handler below rethrows it
                        // without a retry.
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");
                    }
                }
                catch (Exception ex)
                {
                    // The retry matches on message text, because the secure-channel WebException
                    // message contains "SSL/TLS". The recursive call builds a new request and
                    // starts with contador true, then repeats the whole exchange once.
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        // A recursive call happens only while contador is false, that is, when the
                        // second GetResponse did not return and this is not already the nested
                        // call.
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return getSession(dp, renueve);
                        }
                        else
                            throw ex;
                    }
                    else
                        throw ex;
                }
                return session;
            }
            catch (Exception ex)
            {
                // Catches failures that come before the response step, such as the configuration
                // lookup, serializing the body or opening the request stream, and anything the
                // inner handler rethrows. Trace: both GetResponse calls fail with SSL/TLS, the
                // inner handler sees false, sets reintentoSSL and recurses; the nested call enters
                // with contador true, fails the same way and rethrows; the field is still true
                // here, so this handler rethrows instead of starting a third exchange.
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getSession(dp, renueve);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Same session exchange as getSession, but the body is always SubscriptionData built from
        /// dp and page, and no user agent is set. requestID is 1 when the requestId value is read
        /// and 0 in its handler.
        /// </summary>
        public eSessionPay getSessionSubscription(Pagos.DatosPago dp, string page)
        {
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                string resultjson = "";
                // page goes to the SubscriptionData constructor where getSession passes its
                // renewal flag.
                resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.SubscriptionData(dp, page));
                eSessionPay session = new eSessionPay();
                string url = this.fun.getPaymenGatewayCodeByGym(dp.cdgimnasio).UrlApi;
                string uri = "/api/session";



                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
                request.ContentType = "application/json";
                request.Method = "POST";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(resultjson);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                try
                {

                    request.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                        contador = true;
                    }
                    // Replies other than 200 become an exception with the numeric code, which
                    // carries no SSL/TLS text and so is not retried.
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                        string respose = sr.ReadToEnd();
                        dynamic result = JsonConvert.DeserializeObject(respose);
                        statusPlaceToPay status1 = JsonConvert.DeserializeObject<statusPlaceToPay>(result.status.ToString());

                        if (result != null && status1 != null)
                        {
                            if (result.status != null)
                            {
                                session.status = new eStatus()
                                {
                                    status = status1.status,
                                    date = status1.date,
                                    message = status1.message,
                                    reason = status1.reason
                                };
                                if (result.requestId != null && result.processUrl != null)
                                {
                                    try
                                    {
                                        session.requestID = 1;
                                        session.requestID_String = result.requestId.Value.ToString();
                                    }
                                    catch (Exception)
                                    {
                                        session.requestID = 0;
                                        session.requestID_String = result.requestId.Value.ToString();
                                    }
                                    session.processUrl = result.processUrl.Value;
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");
                    }
                }
                catch (Exception ex)
                {
                    // A retry calls this method again with the same dp and page, so the body is
                    // serialized again and posted on a fresh request.
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return getSessionSubscription(dp, page);
                        }
                        else
                            throw ex;
                    }
                    else
                        throw ex;
                }
                return session;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getSessionSubscription(dp, page);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Queries an existing session by the stored transaction reference. It loads the
        /// transaction and its detail, then POSTs authentication data to
        /// /api/session/{strTransactionId} and deserializes the whole reply into
        /// TransactionInformationPlaceToPay.
        /// </summary>
        public Entities.PlaceToPay.TransactionInformationPlaceToPay getTransaction(string reference, int cdgimnasio, bool automaticDebit)
        {
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                Entities.PlaceToPay.TransactionInformationPlaceToPay result;
                // The business object is built per gym, and each lookup is also filtered by
                // cdgimnasio.
                PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
                global::NorriVo.Core.DAL.PEL_Transaccion transaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
                global::NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
                transaccion = transaccionesBll.GetTransactionByReferencia(reference, cdgimnasio);
                transaccionDetalle = transaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);

                // When the primary lookup returns null, a second lookup by the same reference is
                // tried; the method throws only if both return null.
                if (transaccion == null)
                {
                    transaccion = transaccionesBll.GetTransactionByReferenciaused(reference, cdgimnasio);
                    if (transaccion == null)
                        throw new Exception("No se encontró la transacción enviada");
                }

                // The stored gateway transaction id becomes the last path segment of the query
                // URL.
                string id = transaccion.strTransactionId.ToString();
                string resultjson = "";

                // automaticDebit maps to the same codes getSession reads from dp.automaticDebit:
                // true gives 2, the subscription case, and false gives 1. The branch comes from
                // the stored detail, not from a parameter.
                resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.AuthenticationData(cdgimnasio, transaccionDetalle.det_intIdSucursal, automaticDebit ? 2 : 1));
                // The base URL is resolved from the transaction's own gym and reference, not by
                // gym alone as getSession does.
                string url = this.fun.getPaymenGatewayCodeByTransaction(transaccion.cdgimnasio, transaccion.tran_strReferencia).UrlApi;
                string uri = "/api/session/" + id;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
                request.ContentType = "application/json";
                request.Method = "POST";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(resultjson);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                // Only the response step sits in this inner try; exceptions from the lookups and
                // from opening the request stream go straight to the outer handler.
                try
                {
                    request.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        request.Timeout = 200000;
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                        contador = true;
                    }

                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {

                        StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                        string respose = sr.ReadToEnd();
                        dynamic result1 = JsonConvert.DeserializeObject(respose);
                        // The dynamic token is printed back to JSON text before the typed
                        // deserialization, so the typed call receives Newtonsoft's re-serialized
                        // form of the same content.
                        result = JsonConvert.DeserializeObject<Entities.PlaceToPay.TransactionInformationPlaceToPay>(result1.ToString());

                        httpResponse.Dispose();
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");

                    }
                }
                catch (Exception ex)
                {
                    // A retry runs the whole method again, including both database lookups and the
                    // URL resolution.
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return getTransaction(reference, cdgimnasio, automaticDebit);
                        }
                        else
                            throw ex;
                    }
                    else
                        throw ex;
                }
                // result is always assigned when control reaches here, because the non-200 branch
                // throws.
                return result;
            }
            catch (Exception ex)
            {
                // As in getSession, a retry started from the inner handler leaves contador true,
                // so this handler rethrows if that retry fails too.
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getTransaction(reference, cdgimnasio, automaticDebit);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }


        }

        /// <summary>
        /// Queries a session when only the gateway request id and branch are known: there is no
        /// stored transaction lookup, the authentication code is fixed at 2 and the URL comes from
        /// the gym configuration.
        /// </summary>
        public Entities.PlaceToPay.TransactionInformationPlaceToPay getTransactionLost(int cdgimnasio, int requestID, int sucursal)
        {
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                Entities.PlaceToPay.TransactionInformationPlaceToPay result;
                // requestID is used as given for the path segment, so the caller must supply the
                // gateway's own id.
                string id = requestID.ToString();
                string resultjson="";

                resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.AuthenticationData(cdgimnasio, sucursal, 2));
                string url = this.fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                string uri = "/api/session/" + id;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
                request.ContentType = "application/json";
                request.Method = "POST";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(resultjson);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                try
                {
                    request.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        request.Timeout = 200000;
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                        contador = true;
                    }
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                        string respose = sr.ReadToEnd();
                        dynamic result1 = JsonConvert.DeserializeObject(respose);
                        result = JsonConvert.DeserializeObject<Entities.PlaceToPay.TransactionInformationPlaceToPay>(result1.ToString());

                        httpResponse.Dispose();
                    }
                    else
                    {
                        // For a non-200 reply the message carries the posted JSON body as well as
                        // the status code.
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + " json:" + resultjson + ")");
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            // The retry passes the same gym, id and branch, so the nested call
                            // rebuilds an identical request.
                            return getTransactionLost(cdgimnasio, requestID, sucursal);
                        }
                        else
                            throw ex;
                    }
                    else
                        throw ex;
                }
                return result;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getTransactionLost(cdgimnasio, requestID, sucursal);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }

        }

        /// <summary>
        /// Returns the gateway's session reply as JSON text for a stored transaction. The record
        /// comes from transaccionesBll.Get, both the record and its detail are required, and
        /// paymentmethodID is passed straight through as the authentication code. There is no outer
        /// try, so lookup failures and failures while opening the request stream reach the caller
        /// without a retry; only the response step can repeat.
        /// </summary>
        public string getStatusTransaction(int cdgimnasio, string reference,int sucursal,int paymentmethodID)
        {
            contador = reintentoSSL;
            reintentoSSL = false;

            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
            global::NorriVo.Core.DAL.PEL_Transaccion transaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
            // This lookup uses Get, not GetTransactionByReferencia, and has no fallback lookup.
            transaccion = transaccionesBll.Get(reference, cdgimnasio);
            transaccionDetalle = transaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            // Both checks throw the same message, so a caller cannot tell a missing record from a
            // missing detail.
            if (transaccion == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            if (transaccionDetalle == null)
            {
                throw new Exception("No se encontró la transacción enviada");
            }

            string id = transaccion.strTransactionId.ToString();
            string resultjson = "";

            // The branch comes from the stored detail and the code from paymentmethodID, so the
            // caller decides which credential set is used.
            resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.AuthenticationData(cdgimnasio, transaccionDetalle.det_intIdSucursal, paymentmethodID));
            // The URL is resolved from the stored transaction's gym and reference.
            string url = this.fun.getPaymenGatewayCodeByTransaction(transaccion.cdgimnasio, transaccion.tran_strReferencia).UrlApi;
            string uri = "/api/session/" + id;
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
            request.ContentType = "application/json";
            request.Method = "POST";
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            using (var streamWriter = new StreamWriter(request.GetRequestStream()))
            {
                streamWriter.Write(resultjson);
                streamWriter.Flush();
                streamWriter.Dispose();
                streamWriter.Close();
            }
            try
            {
                request.Timeout = 200000;
                HttpWebResponse httpResponse;
                try
                {
                    request.Timeout = 200000;
                    httpResponse = (HttpWebResponse)request.GetResponse(); ;
                }
                catch
                {
                    httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    contador = true;
                }

                // Non-200 replies are turned into an exception with the numeric code, and that
                // exception is not retried.
                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {

                    StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                    string respose = sr.ReadToEnd();
                    dynamic result1 = JsonConvert.DeserializeObject(respose);

                    httpResponse.Dispose();
                    // ToString on the parsed token yields indented JSON, so the caller receives a
                    // reformatted copy of the reply rather than its exact text.
                    return result1.ToString();

                }
                else
                {
                    throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");
                }
            }
            catch (Exception ex)
            {
                // This handler is the only one in the method, so the retry covers GetResponse
                // failures and the non-200 exception, which never matches the SSL/TLS text.
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getStatusTransaction(cdgimnasio, reference, sucursal, paymentmethodID);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }

        }

        /// <summary>
        /// Returns the raw reply body from /api/session/{id} without parsing it. id and suc are
        /// fallbacks: when the stored transaction or its detail exists for the reference, its
        /// transaction id or branch replaces them, so the caller's values are used only where a
        /// lookup returns null.
        /// </summary>
        public string getTransactionTest(string reference, int cdgimnasio, bool automaticDebit, string id,int suc)
        {
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
                global::NorriVo.Core.DAL.PEL_Transaccion transaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
                global::NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
                transaccion = transaccionesBll.GetTransactionByReferencia(reference, cdgimnasio);
                transaccionDetalle = transaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                // With no stored record, the caller's id is used as the path segment unchanged.
                if (transaccion != null)
                {
                    id = transaccion.strTransactionId.ToString();
                }

                // With no stored detail, the caller's suc is used as the branch.
                if (transaccionDetalle != null)
                {
                    suc = transaccionDetalle.det_intIdSucursal;
                }

                string resultjson = "";

                // automaticDebit maps to 2 or 1 as in getTransaction, but the URL here always
                // comes from the gym configuration.
                resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.AuthenticationData(cdgimnasio, suc, automaticDebit ? 2 : 1));
                string url = this.fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                string uri = "/api/session/" + id;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
                request.ContentType = "application/json";
                request.Method = "POST";
                string respose = "";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(resultjson);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                try
                {
                    request.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        request.Timeout = 200000;
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                        contador = true;
                    }

                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {

                        StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                        // The body is kept as text; only the 200 path assigns it, so an empty
                        // string is never returned from a failed reply.
                        respose = sr.ReadToEnd();

                        httpResponse.Dispose();
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");

                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            // The retry passes id and suc as they stand after the lookups, and the
                            // nested call repeats those lookups anyway.
                            return getTransactionTest(reference, cdgimnasio, automaticDebit, id, suc);
                        }
                        else
                            throw ex;
                    }
                    else
                        throw ex;
                }
                return respose;
            }
            catch (Exception ex)
            {
                // Failures from the lookups or from opening the request stream also get one retry
                // through this handler.
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getTransactionTest(reference, cdgimnasio, automaticDebit, id, suc);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }

        }

        /// <summary>
        /// Same lookup and query flow as getTransaction, including the fallback lookup, except that
        /// the authentication code is fixed at 2 whatever automaticDebit holds.
        /// </summary>
        public TransactionInformationPlaceToPay getTransactionSubscription(string reference, int cdgimnasio, bool automaticDebit)
        {
            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                Entities.PlaceToPay.TransactionInformationPlaceToPay result;
                PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
                global::NorriVo.Core.DAL.PEL_Transaccion transaccion = new global::NorriVo.Core.DAL.PEL_Transaccion();
                global::NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = new global::NorriVo.Core.DAL.PEL_TransaccionDetalle();
                transaccion = transaccionesBll.GetTransactionByReferencia(reference, cdgimnasio);
                transaccionDetalle = transaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);

                if (transaccion == null)
                {
                    transaccion = transaccionesBll.GetTransactionByReferenciaused(reference, cdgimnasio);
                    if (transaccion == null)
                        throw new Exception("No se encontró la transacción enviada");
                }
                string resultjson;
                string id = transaccion.strTransactionId.ToString();
                // The branch is read from the stored detail, as in getTransaction.
                resultjson = JsonConvert.SerializeObject(new Entities.PlaceToPay.AuthenticationData(cdgimnasio, transaccionDetalle.det_intIdSucursal, 2));
                // The URL is resolved from the stored transaction, not by gym alone.
                string url = this.fun.getPaymenGatewayCodeByTransaction(transaccion.cdgimnasio, transaccion.tran_strReferencia).UrlApi;
                string uri = "/api/session/" + id;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
                request.ContentType = "application/json";
                request.Method = "POST";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(resultjson);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                try
                {
                    request.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        request.Timeout = 200000;
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                        contador = true;
                    }

                    // The reply is deserialized the same way as in getTransaction, so callers of
                    // both get the same type.
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                        string respose = sr.ReadToEnd();
                        dynamic result1 = JsonConvert.DeserializeObject(respose);
                        result = JsonConvert.DeserializeObject<Entities.PlaceToPay.TransactionInformationPlaceToPay>(result1.ToString());
                        httpResponse.Dispose();
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");

                    }
                }
                catch (Exception ex)
                {
                    // The retry passes the same reference, so both lookups and the URL resolution
                    // run again.
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return getTransactionSubscription(reference, cdgimnasio, automaticDebit);
                        }
                        else
                            throw ex;
                    }
                    else
                        throw ex;
                }
                return result;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return getTransactionSubscription(reference, cdgimnasio, automaticDebit);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Charges a subscribed card through /api/collect, using the body CollectData builds from
        /// tI and the two references. The one SSL/TLS retry posts the same collect body again.
        /// </summary>
        public Entities.PlaceToPay.TransactionInformationPlaceToPay collectPay(Entities.PlaceToPay.TransactionInformationPlaceToPay tI, int cdgimnasio, string referenceSubscription, string referenceCollect)
        {

            contador = reintentoSSL;
            reintentoSSL = false;
            try
            {
                Entities.PlaceToPay.TransactionInformationPlaceToPay result = new Entities.PlaceToPay.TransactionInformationPlaceToPay();
                // CollectData receives tI, both references and the gym, and the serialized object
                // is the entire request body.
                Entities.PlaceToPay.CollectData pC = new CollectData(tI, referenceSubscription, referenceCollect, cdgimnasio);
                string resultjson = JsonConvert.SerializeObject(pC);
                // The collect endpoint is resolved by gym alone, like getSession.
                string url = this.fun.getPaymenGatewayCodeByGym(cdgimnasio).UrlApi;
                string uri = "/api/collect";
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + uri);
                request.ContentType = "application/json";
                request.UserAgent = "Fiddler";
                request.Method = "POST";
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                {
                    streamWriter.Write(resultjson);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                try
                {
                    request.Timeout = 200000;
                    HttpWebResponse httpResponse;
                    try
                    {
                        request.Timeout = 200000;
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                    }
                    catch
                    {
                        httpResponse = (HttpWebResponse)request.GetResponse(); ;
                        contador = true;
                    }
                    // Any code other than 200 becomes an exception with the number and is not
                    // retried.
                    if (httpResponse.StatusCode == HttpStatusCode.OK)
                    {
                        StreamReader sr = new StreamReader(httpResponse.GetResponseStream());
                        string respose = sr.ReadToEnd();
                        dynamic result1 = JsonConvert.DeserializeObject(respose);

                        // The parsed reply is printed back to text and deserialized into the same
                        // TransactionInformationPlaceToPay type the session queries return.
                        string r1 = result1.ToString();

                        result = JsonConvert.DeserializeObject<Entities.PlaceToPay.TransactionInformationPlaceToPay>(r1);
                        httpResponse.Dispose();
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpResponse.StatusCode + ")");
                    }
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return collectPay(tI, cdgimnasio, referenceSubscription, referenceCollect);
                        }
                        else
                            throw ex;
                    }
                    else
                        throw ex;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Failures that come before the response step, such as building CollectData, the
                // configuration lookup or opening the request stream, also get one retry here when
                // their message mentions SSL/TLS.
                if (ex.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return collectPay(tI, cdgimnasio, referenceSubscription, referenceCollect);
                    }
                    else
                        throw ex;
                }
                else
                    throw ex;
            }
        }
    }
}
