/*
 * Tokenizes a card with the PayU payments API and converts PayU collect answers into the
 * PlaceToPay-shaped transaction structure the rest of the gateway code reads.
 * convertToTransactionInformation maps the PayU state to a PlaceToPay status, attaches the
 * currency and the franchise code of the stored subscription transaction, and parses the order id.
 * tokenize serializes a TokenizeDataPAYU as JSON, posts it to the gym's configured API base URL,
 * converts the XML reply to JSON and deserializes an AnswerTokenize. The instance fields contador
 * and reintentoSSL let tokenize call itself once more when an error message mentions SSL/TLS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
// using Solnotra.NorriVo.AppCode.PaymentGateway;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.Entidades;
using System.Net;
using Newtonsoft.Json;
using System.Xml;
using System.IO;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU : IPaymentGateway
    {
        private TransactionInformationPlaceToPay convertToTransactionInformation(answerCollectPayU ac,string refernceCollect,string referenceSubscription,string currency,int cdgimnasio) 
        {
            try
            {
                TransactionInformationPlaceToPay tr = new TransactionInformationPlaceToPay();
                List<paymentAnswerPlaceToPay> listpayment = new List<paymentAnswerPlaceToPay>();
                paymentAnswerPlaceToPay payment = new paymentAnswerPlaceToPay();
                statusPlaceToPay s = new statusPlaceToPay();
                statusPlaceToPay stat = new statusPlaceToPay();
                amountAnswerPlaceToPay amountPayment = new amountAnswerPlaceToPay();
                string status = "";
                // Maps PayU states to PlaceToPay ones: DECLINED becomes REJECTED and ERROR becomes
                // FAILED. SUBMITTED and any unrecognized state, such as "EXPIRED", become PENDING.
                switch (ac.transactionResponse.state)
                {
                    case "APPROVED":
                        status = "APPROVED";
                        break;
                    case "DECLINED":
                        status = "REJECTED";
                        break;
                    case "ERROR":
                        status = "FAILED";
                        break;
                    case "PENDING":
                    case "SUBMITTED":
                        status = "PENDING";
                        break;
                    default:
                        status = "PENDING";
                        break;                        
                }

                
                PEL_Transaccion tran = new PEL_Transaccion();
                PEL_TransaccionesBll pel_tran = new PEL_TransaccionesBll(cdgimnasio);
                // The franchise code set on the payment below comes from the stored transaction
                // found by subscription reference and gym code, not from the PayU answer.
                tran = pel_tran.Get(referenceSubscription, cdgimnasio);
                
                s.status = status;
                // A null responseCode becomes an empty string, so the reason and the message
                // lookup never receive null.
                s.reason = (ac.transactionResponse.responseCode == null) ? "":ac.transactionResponse.responseCode;
                s.message = this.getMessageByTransactionPayU(ac.transactionResponse.state, s.reason);

                // amount and amountPayment are the same object, so the currency set through amount
                // is what payment.amount carries.
                amountAnswerPlaceToPay amount = amountPayment;
                amountPlaceToPay amountplace = new amountPlaceToPay();
                amountplace.currency = currency;
                amount.from = amountplace;

                payment.status = s;
                payment.issuerName = "";
                payment.amount = amountPayment;
                payment.paymentMethod = "";
                payment.franchise = tran.tran_strCodigoFranquicia;
                listpayment.Add(payment);

                stat.status = status;

                try
                {
                    // A numeric order id such as "12345" gives requestId 12345. A non-numeric or
                    // out-of-range id such as "9999999999" throws and falls to the catch, which
                    // stores 0 but keeps the original text in requestId_String.
                    tr.requestId = Convert.ToInt32(ac.transactionResponse.orderId);
                    tr.requestId_String = ac.transactionResponse.orderId;

                }
                catch (Exception)
                {
                    tr.requestId = 0;
                    tr.requestId_String = ac.transactionResponse.orderId;
                }
                tr.payment = listpayment;
                

                tr.status = stat;

                return tr;


            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public AnswerTokenize tokenize(dataTokenize tk)
        {
            // The retry checks below read contador. A first call starts with it false and the
            // single SSL/TLS retry that tokenize makes on itself starts with it true.
            contador = reintentoSSL;
            // Only the recursive retry sets reintentoSSL to true, and clearing it here keeps that
            // flag from reaching any later, unrelated call.
            reintentoSSL = false;

            try
            {
                AnswerTokenize an = new AnswerTokenize();
                TokenizeDataPAYU tokenize = new TokenizeDataPAYU(tk);
                var js = JsonConvert.SerializeObject(tokenize);
                // The base URL depends on the gym, and the fixed service path is appended to it.
                string url = fun.getPaymenGatewayCodeByGym(tk.cdgimnasio).UrlApi;
                string UrlPath = "/payments-api/4.0/service.cgi";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url + UrlPath);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.UserAgent = "Fiddler";
                httpWebRequest.Method = "POST";
                // ServicePointManager is static, so this sets TLS 1.2 for every later request in
                // the application domain, not only this one.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(js);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                try
                {
                    // 200000 ms is a 200-second timeout.
                    httpWebRequest.Timeout = 200000;  
                    HttpWebResponse httpWebResponse;                  
                    try
                    {
                        httpWebRequest.Timeout = 200000;  
                        httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                    }
                    catch
                    {
                        // If the first GetResponse throws, it is called once more. If that call
                        // throws too, the exception reaches the catch below. If it succeeds,
                        // contador becomes true, and that blocks the SSL/TLS self-retry for the
                        // rest of this call.
                        httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                        contador = true;
                    }
                    if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                    {
                        //Objeto de respuesta
                        StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream());
                        string s = streamReader.ReadToEnd();
                        XmlDocument doc = new XmlDocument();
                        // The gateway replies in XML. Converting it to JSON lets the reply
                        // elements be read as dynamic properties and deserialized with the same
                        // JSON types.
                        doc.LoadXml(s);
                        string replace = JsonConvert.SerializeXmlNode(doc);
                        dynamic obj = JsonConvert.DeserializeObject(replace);

                        try
                        {
                            // When creditCardTokenResponse is absent, this line throws, and the
                            // fallback parses paymentResponse instead. Only this successful path
                            // writes the API log.
                            an = JsonConvert.DeserializeObject<AnswerTokenize>(obj.creditCardTokenResponse.ToString());
                            var answer = JsonConvert.SerializeObject(an).ToString();
                            fun.saveLogResponseApiPAYU(obj.ToString(), answer, "tokenize", tk.reference, tk.cdgimnasio);
                        }
                        catch
                        {
                            an = JsonConvert.DeserializeObject<AnswerTokenize>(obj.paymentResponse.ToString());
                        }
                        httpWebResponse.Dispose();
                    }
                    else
                    {
                        // Any status other than 200 turns into an exception carrying the numeric
                        // code, for example "error(500)".
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)httpWebResponse.StatusCode + ")");
                    }
                }
                catch (Exception e)
                {                    
                    // An SSL/TLS failure retries the whole request once through recursion, but
                    // only while contador is false. Every other error, and a second SSL/TLS
                    // failure, is rethrown.
                    if (e.Message.Contains("SSL/TLS"))
                    {
                        if (!contador)
                        {
                            reintentoSSL = true;
                            return this.tokenize(tk);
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
                return an;
            }
            catch (Exception e)
            {
                // Exceptions rethrown by the inner catch land here again and get the same contador
                // check, so they cannot cause a second retry. This block mainly matters for
                // failures before the response, such as opening the request stream.
                if (e.Message.Contains("SSL/TLS"))
                {
                    if (!contador)
                    {
                        reintentoSSL = true;
                        return this.tokenize(tk);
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
