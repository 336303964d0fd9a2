/*
 * Builds PayU results in the PlaceToPay-shaped entities that the gateway interface returns, for
 * subscriptions and for charges. getTransactionSubscription reads a stored transaction by
 * reference and gym. For automatic debit, it turns the stored card token data into an instrument
 * list and a status through getStatusSubscription. collectPayBeforeTokenize posts a JSON charge to
 * the gym's PayU API, reads the XML reply, maps it through convertToTransactionInformation and
 * logs both forms. It shares the contador and reintentoSSL fields with the rest of the class,
 * which allow one full resend after an SSL/TLS failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Net;
using System.Xml;
using System.IO;
using Newtonsoft.Json;
using NorriVo.Core.Entidades;
// using Solnotra.NorriVo.AppCode.Ops.Funciones;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;
namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU : IPaymentGateway
    {
        /// <summary>
        /// Looks up the description for a PayU response code through ErroresPAYUBll. When a record
        /// is found, its Description is used for every state, so the state only chooses the
        /// fallback Spanish text. An unknown state uses the pending text: state "XYZ" with no
        /// record gives "Transacción pendiente.".
        /// </summary>
        private string getMessageByTransactionPayU(string state, string code)        {
          try{
            String message = "";
            ErroresPAYUBll bllError = new ErroresPAYUBll();
            ErroresPAYU objErrorMessage = new ErroresPAYU();
            objErrorMessage = bllError.get(code);
            switch (state){
                case "ERROR": message = (objErrorMessage == null) ? "Ocurrió un error en la transacción." : objErrorMessage.Description; break;
                case "APPROVED": message = (objErrorMessage == null) ? "Transacción aprobada." : objErrorMessage.Description; break;
                case "DECLINED": message = (objErrorMessage == null) ? "Transacción rechazada." : objErrorMessage.Description; break;
                case "EXPIRED": message = (objErrorMessage == null) ? "Transacción expirada." : objErrorMessage.Description; break;
                case "PENDING": message = (objErrorMessage == null) ? "Transacción pendiente." : objErrorMessage.Description; break;
                case "SUBMITTED": message = (objErrorMessage == null) ? "Transacción no termino procesamiento." : objErrorMessage.Description; break;
                default: message = (objErrorMessage == null) ? "Transacción pendiente." : objErrorMessage.Description; break;
            }
            return message;}catch(Exception e){throw e;}
        }
        /// <summary>
        /// Maps a PayU state onto the APPROVED/REJECTED/PENDING/FAILED set used by the status
        /// entities. ERROR and EXPIRED both become FAILED, and DECLINED becomes REJECTED.
        /// SUBMITTED, any unknown value and null all become PENDING, because a null string in a C#
        /// switch goes to default.
        /// </summary>
        private string getStateByTransactionPayU(String state)
        {
          try{
            String message = "";

            switch (state)
            {
                case "ERROR": message = "FAILED"; break;
                case "APPROVED": message = "APPROVED"; break;
                case "DECLINED": message = "REJECTED"; break;
                case "EXPIRED": message = "FAILED"; break;
                case "PENDING": message = "PENDING"; break;
                case "SUBMITTED": message = "PENDING"; break;
                default: message = "PENDING"; break;
            }
            return message;}catch(Exception e){throw e;}

        }
        /// <summary>
        /// Builds the status block from the stored Spanish state. Only the approved case ignores
        /// the reason arguments; it takes the caller's status word with reason "00". Any state
        /// other than the four listed leaves all four fields as empty strings.
        /// </summary>
        private statusPlaceToPay getStatusSubscription(String tran_strEstado, String stateAprovved, String reasonText, String reasonCode)
        {
          try{
            statusPlaceToPay status = new statusPlaceToPay();
            String Pstatus = "";
            String Preason = "";
            String Pmessage = "";
            String Pdate = "";

            switch (tran_strEstado)
            {
                case "APROBADA":
                    Pstatus = stateAprovved;
                    Preason = "00";
                    Pmessage = "Token generated successfully";
                    // The date is the server's local time, formatted with the current culture, not
                    // a time read from the stored transaction.
                    Pdate = DateTime.Now.ToString();
                    break;
                case "RECHAZADA":
                    Pstatus = "REJECTED";
                    Preason = reasonCode;
                    Pmessage = reasonText;
                    Pdate = DateTime.Now.ToString();
                    break;
                case "PENDIENTE":
                    Pstatus = "PENDING";
                    Preason = reasonCode;
                    Pmessage = reasonText;
                    Pdate = DateTime.Now.ToString();
                    break;
                case "FALLIDA":
                    Pstatus = "FAILED";
                    Preason = reasonCode;
                    Pmessage = reasonText;
                    Pdate = DateTime.Now.ToString();
                    break;
            }
            status.status = Pstatus;
            status.reason = Preason;
            status.message = Pmessage;
            status.date = Pdate;
            return status;}catch(Exception e){throw e;}
        }

        /// <summary>
        /// The lookup and the null check run whether or not automaticDebit is set. A missing
        /// reference therefore throws even when the empty result would otherwise be returned.
        /// </summary>
        public TransactionInformationPlaceToPay getTransactionSubscription(String reference, int cdgimnasio, Boolean automaticDebit)
        {
            try
            {
                TransactionInformationPlaceToPay tr = new TransactionInformationPlaceToPay();
                PEL_TransaccionesBll bllpelTransaction = new PEL_TransaccionesBll(cdgimnasio);
                PEL_Transaccion transaction = new PEL_Transaccion();
                PEL_TransaccionDetalle transactionDetalle = new PEL_TransaccionDetalle();

                transaction = bllpelTransaction.GetTransactionByReferencia(reference, cdgimnasio);
                transactionDetalle = bllpelTransaction.GetTransactionDetalleByReferencia(reference, cdgimnasio);
                if (transaction == null) throw new Exception("No se encontró la transacción enviada");


                // Only automatic debit fills the result; otherwise the newly created, empty object
                // is returned.
                if (automaticDebit) //INFORMACIÓN DE LA SUSCRIPCION
                {
                    subscriptionAnswerPlaceToPay subscription = new subscriptionAnswerPlaceToPay();
                    /*instrument*/ List<processorFieldsPlaceToPay> lstInstrument = new List<processorFieldsPlaceToPay>();
                    processorFieldsPlaceToPay instrumentItem = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay instrumentItemFranchise = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay instrumentItemLastDigits = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay instrumentItemValidUntil = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay instrumentItemFranchiseName = new processorFieldsPlaceToPay();
                    processorFieldsPlaceToPay instrumentItemInstallments = new processorFieldsPlaceToPay();

                    // Each instrument entry is a keyword/value pair with an empty displayOn. The
                    // franchise code fills both the franchise and franchiseName entries.
                    instrumentItem.displayOn = "";
                    instrumentItem.keyword = "token";
                    instrumentItem.value = transaction.tran_strTokenUtilizado;
                    instrumentItemFranchise.displayOn = "";
                    instrumentItemFranchise.keyword = "franchise";
                    instrumentItemFranchise.value = transaction.tran_strCodigoFranquicia;
                    instrumentItemLastDigits.displayOn = "";
                    instrumentItemLastDigits.keyword = "lastDigits";
                    instrumentItemLastDigits.value = transaction.LastDigits;
                    instrumentItemValidUntil.displayOn = "";
                    instrumentItemValidUntil.keyword = "validUntil";
                    // Expiry is stored as a two-digit year and a month, and the day is fixed at
                    // 31: year "27" and month "05" give "2027/05/31".
                    instrumentItemValidUntil.value = "20" + transaction.YearExpirate + "/" + transaction.MonthExpirate + "/31";
                    instrumentItemFranchiseName.displayOn = "";
                    instrumentItemFranchiseName.keyword = "franchiseName";
                    instrumentItemFranchiseName.value = transaction.tran_strCodigoFranquicia;
                    instrumentItemInstallments.displayOn = "";
                    instrumentItemInstallments.keyword = "installments";
                    // Quote fills the installments entry in its string form.
                    instrumentItemInstallments.value = transaction.Quote.ToString();

                    lstInstrument.Add(instrumentItem);
                    lstInstrument.Add(instrumentItemFranchise);
                    lstInstrument.Add(instrumentItemLastDigits);
                    lstInstrument.Add(instrumentItemValidUntil);
                    lstInstrument.Add(instrumentItemFranchiseName);
                    lstInstrument.Add(instrumentItemInstallments);

                    subscription.instrument = lstInstrument;
                    subscription.type = "";
                    // The same stored state is mapped twice, differing only in the approved word:
                    // "OK" for the subscription block and "APPROVED" for the transaction status
                    // below.
                    subscription.status = getStatusSubscription(transaction.tran_strEstado, "OK", transaction.tran_strReasonText, transaction.tran_strReasonCode);

                    tr.status = getStatusSubscription(transaction.tran_strEstado, "APPROVED", transaction.tran_strReasonText, transaction.tran_strReasonCode);
                    tr.requestId = transaction.tran_intTransactionId;
                    tr.requestId_String = transaction.strTransactionId;
                    tr.subscription = subscription;

                    return tr;
                }
                else { return tr; }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// No request is sent from here; the result comes from getResponsePayByTransaction for the
        /// collect reference and gym.
        /// </summary>
        public TransactionInformationPlaceToPay collectPay(TransactionInformationPlaceToPay tI, int cdgimnasio, string referenceSubscription, string referenceCollect)
        {
            try
            {
                return getResponsePayByTransaction(referenceCollect, cdgimnasio);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public TransactionInformationPlaceToPay collectPayBeforeTokenize(dataTokenize tk, int cdgimnasio, string referenceCollect)
        {
			// Resets the flag that limits the SSL/TLS resend path below, except on the single
			// resend itself, which starts with it true; it also becomes true when the second
			// GetResponse attempt in the inner catch succeeds.
			contador = reintentoSSL;
			reintentoSSL = false;
            try
            {
                var tr = new TransactionInformationPlaceToPay();
                // The request body is built from the token data, the collect reference and the
                // gym, then serialized as JSON despite the variable name.
                CollectDataBeforeTokenizePAYU collectDataPayU = new CollectDataBeforeTokenizePAYU(tk, referenceCollect, cdgimnasio);
                string xmlData = JsonConvert.SerializeObject(collectDataPayU);
                // The base URL comes from the gym's payment gateway configuration, so the endpoint
                // varies by gym.
                var pgCode = fun.getPaymenGatewayCodeByGym(cdgimnasio);
                var url = pgCode.UrlApi;
                string relativeURL = "/payments-api/4.0/service.cgi";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url + relativeURL);
                httpWebRequest.ContentType = "application/json";
                httpWebRequest.UserAgent = "Fiddler";
                httpWebRequest.Method = "POST";
                // ServicePointManager.SecurityProtocol is process-wide, so forcing TLS 1.2 here
                // also applies to every outgoing connection made afterwards.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                using (var streamWriter = new StreamWriter(
                  httpWebRequest.GetRequestStream()))
                {
                    streamWriter.Write(xmlData);
                    streamWriter.Flush();
                    streamWriter.Dispose();
                    streamWriter.Close();
                }
                try
                {
                    // Timeout is in milliseconds, so 200000 gives GetResponse 200 seconds.
                    httpWebRequest.Timeout = 200000;
                    HttpWebResponse response2;
					try {
						httpWebRequest.Timeout = 200000;
						response2 = (HttpWebResponse)httpWebRequest.GetResponse();
					}
					catch{
						// Any failure of the first GetResponse leads to a second attempt on the
						// same request object. If that attempt also throws, the exception goes to
						// the catch below. If it succeeds, a later SSL/TLS error in this call is
						// rethrown rather than resent.
						response2 = (HttpWebResponse)httpWebRequest.GetResponse();
						contador = true;
					}

                    // GetResponse raises a WebException for 4xx and 5xx replies, so this else only
                    // sees other non-200 codes that come back as a response.
                    if (response2.StatusCode.Equals(HttpStatusCode.OK))
                    {
                        using (var streamReader = new StreamReader(response2.GetResponseStream()))
                        {
                            var result = streamReader.ReadToEnd();
                            XmlDocument docXML = new XmlDocument();
                            // SerializeXmlNode turns the XML root element into a top-level JSON
                            // property, which is why the payment data is read from
                            // responseObj.paymentResponse.
                            docXML.LoadXml(result);
                            string json = JsonConvert.SerializeXmlNode(docXML);
                            dynamic responseObj = JsonConvert.DeserializeObject(json);
                            answerCollectPayU obj = new answerCollectPayU();
                            try
                            {
                                obj = JsonConvert.DeserializeObject<answerCollectPayU>(responseObj.paymentResponse.ToString());
                                // The currency is fixed to COP, and the token's own reference is
                                // passed alongside the collect reference.
                                tr = convertToTransactionInformation(obj, referenceCollect, tk.reference, "COP", cdgimnasio);
                                string xmlTR = JsonConvert.SerializeObject(tr).ToString();
                                // The raw reply and the mapped result are logged together, under
                                // the method name and the collect reference.
                                fun.saveLogResponseApiPAYU(responseObj.ToString(), xmlTR, "collectPayBeforeTokenize", referenceCollect, cdgimnasio);
                            }
                            catch
                            {
                                // On a mapping failure the reply is deserialized again but not
                                // mapped, and the failure is passed on to the caller; a failed log
                                // entry alone keeps the mapped answer of the charge made.
                                obj = JsonConvert.DeserializeObject<answerCollectPayU>(responseObj.paymentResponse.ToString());
                                if (tr.status == null) throw;
                            }

                        }
                        response2.Dispose();
                    }
                    else
                    {
                        throw new Exception("Error en la respuesta de la pasarela de pago. error(" + (int)response2.StatusCode + ")");
                    }
                }
                catch (Exception e)
                {
					
					// Only messages containing SSL/TLS lead to a resend, and only while contador
					// is false. The method calls itself with the same arguments after setting
					// reintentoSSL, which the nested call copies into contador. A second SSL/TLS
					// failure is therefore rethrown instead of looping.
					if(e.Message.Contains("SSL/TLS"))
					{
						if(!contador){reintentoSSL = true; return collectPayBeforeTokenize(tk,cdgimnasio,referenceCollect);}
						else{throw e;}
					}
					else{throw e;}
                }
                // At this point tr has a non-null status, since the mapping catch rethrows
                // otherwise.
                return tr;
            }
            catch (Exception e)
            {
				
				// Catches failures outside the response handling, such as the configuration lookup
				// or GetRequestStream, plus anything the inner catch rethrows. For example, on a
				// first call contador is false and GetRequestStream fails with an SSL/TLS message.
				// reintentoSSL becomes true and the call repeats with contador true. If that
				// attempt fails the same way, the exception is rethrown here.
				if(e.Message.Contains("SSL/TLS"))
				{
					if(!contador){reintentoSSL = true; return collectPayBeforeTokenize(tk,cdgimnasio,referenceCollect);}
					else{throw e;}
				}
				else{throw e;}
            }
        }
    }
}
