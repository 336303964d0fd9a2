/*
 * Turns a dynamically typed payment report, read from reportingResponse.result.payload.order, into
 * a TransactionInformationPlaceToPay object for this partial PAYU class. Each field is read first
 * as if transactions.transaction were a single object, then as a list whose first element is used,
 * with a default where both reads fail. The extraParameters entries decide the resource and the
 * subscription or charge id that go into the request fields. Status text and code come from
 * getMessageByTransactionPayU and getStateByTransactionPayU on the same class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Net.Security;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU : IPaymentGateway
    {

        /// <summary>
        /// Takes the parsed report as dynamic, so a missing member or wrong shape raises a runtime
        /// binder exception rather than a compile error.
        /// </summary>
        private TransactionInformationPlaceToPay convertToTransactionInformationPayResponse(dynamic ac)
        {
            try
            {
                TransactionInformationPlaceToPay tinf;
                paymentAnswerPlaceToPay paymentAnswerPlaceToPay;
                List<paymentAnswerPlaceToPay> listPaymentAnswerPlaceToPay;

                //resultado de la transaccion
                string authorizationCode = "", operationDate = "", state = "",
                    responseCode = "", franchise = "",
                    resourceP = "", subscriptionId = "", chargeId = "",
                    requestId = "0";

                // If transaction is a single object the first read works; if it is a list, the
                // member lookup throws and the inner try reads element [0]. If both fail, the
                // value keeps its empty default.
                try { authorizationCode = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.authorizationCode.ToString(); } catch {
                    try { authorizationCode = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.authorizationCode.ToString(); } catch { }
                }

                try { operationDate = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.operationDate.ToString(); } catch {
                    try { operationDate = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.operationDate.ToString(); } catch {
                        // Falls back to today's date in yyyy-MM-dd form when neither shape has an
                        // operationDate.
                        operationDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
                    }
                }

                try { state = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.state.ToString(); } catch {
                    try { state = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.state.ToString(); } catch {
                        // A report without a readable state is treated as PENDING, which then
                        // drives both the status and the message below.
                        state = "PENDING";
                    }
                }

                try { responseCode = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.responseCode.ToString(); } catch {
                    try { responseCode = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.responseCode.ToString(); } catch { }
                }

                try { franchise = ac.reportingResponse.result.payload.order.transactions.transaction.paymentMethod.ToString(); } catch {
                    try { franchise = ac.reportingResponse.result.payload.order.transactions.transaction[0].paymentMethod.ToString(); } catch { }
                }

                // The order id becomes requestId. It stays a string here and is only converted to
                // a number at the end.
                try { requestId = ac.reportingResponse.result.payload.order.id.ToString(); } catch {
                    requestId = "0";
                }

                JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
                dynamic transactionResult;

                try
                {
                    // The entry member is turned into text and parsed again as JSON. There is no
                    // fallback past element [0], so if neither shape works the exception reaches
                    // the outer catch.
                    transactionResult = jsSerializer.DeserializeObject(ac.reportingResponse.result.payload.order.transactions.transaction.extraParameters.entry.ToString());
                }
                catch
                {
                    transactionResult = jsSerializer.DeserializeObject(ac.reportingResponse.result.payload.order.transactions.transaction[0].extraParameters.entry.ToString());
                }

                // Each parsed item is expected to expose a "string" array of key and value, for
                // example ["EXTRA1","WEB"], which yields resourceP = "WEB".
                foreach (dynamic item in transactionResult)
                {
                    foreach (dynamic entry in item["string"])
                    {
                        // Any element equal to the key makes element [1] the value. A later
                        // matching item overwrites an earlier one.
                        if (entry.ToString() == "EXTRA1") { resourceP = item["string"][1]; }
                        if (entry.ToString() == "EXTRA2")
                        {
                            subscriptionId = item["string"][1].ToString();
                            // EXTRA2 feeds both ids. Which of the two is used is decided by
                            // resourceP further down.
                            chargeId = item["string"][1].ToString();
                        }
                    }
                }

                tinf = new TransactionInformationPlaceToPay();

                // The same status values are built twice as separate objects: once for the
                // transaction and once for its single payment entry.
                tinf.status = new statusPlaceToPay
                {
                    date = operationDate,
                    message = getMessageByTransactionPayU(state, responseCode),
                    status = getStateByTransactionPayU(state),
                    reason = responseCode
                };

                paymentAnswerPlaceToPay = new paymentAnswerPlaceToPay
                {
                    status = new statusPlaceToPay
                    {
                        date = operationDate,
                        message = getMessageByTransactionPayU(state, responseCode),
                        status = getStateByTransactionPayU(state),
                        reason = responseCode
                    },
                    authorization = authorizationCode,
                    franchise = franchise,
                    issuerName = "",
                    amount = new amountAnswerPlaceToPay
                    {
                        from = new amountPlaceToPay
                        {
                            currency = "COP"
                        }
                    }
                };


                listPaymentAnswerPlaceToPay = new List<paymentAnswerPlaceToPay>();
                listPaymentAnswerPlaceToPay.Add(paymentAnswerPlaceToPay);

                List<processorFieldsPlaceToPay> processorFieldsPlaceToPay = new List<processorFieldsPlaceToPay>();

                processorFieldsPlaceToPay _processorFieldsPlaceToPay = new processorFieldsPlaceToPay();
                processorFieldsPlaceToPay _processorFieldsPlaceToPay1 = new processorFieldsPlaceToPay();

                processorFieldsPlaceToPay _processorFieldsPlaceToPay2 = new processorFieldsPlaceToPay();
                _processorFieldsPlaceToPay.keyword = "resource";
                _processorFieldsPlaceToPay.value = resourceP;
                _processorFieldsPlaceToPay.displayOn = "none";

                _processorFieldsPlaceToPay1.keyword = "cobroID";
                _processorFieldsPlaceToPay1.displayOn = "none";

                _processorFieldsPlaceToPay2.keyword = "subscripcion";
                _processorFieldsPlaceToPay2.displayOn = "none";

                tinf.request = new requestPlaceToPay();
                tinf.request.fields = new List<processorFieldsPlaceToPay>();
                tinf.request.payment = new paymentPlaceToPay();

                // WEB puts the EXTRA2 value in the subscription field with a charge id of "0". PEL
                // puts it in the charge id field with an empty subscription. Any other resource
                // leaves both values and the description unassigned.
                if (resourceP == "WEB")
                {
                    _processorFieldsPlaceToPay2.value = subscriptionId;
                    _processorFieldsPlaceToPay1.value = "0";
                    tinf.request.payment.description = "Pago por token";
                } else if (resourceP == "PEL")
                {
                    _processorFieldsPlaceToPay2.value = "";
                    _processorFieldsPlaceToPay1.value = chargeId;
                    tinf.request.payment.description = "PEL-Pago por token";
                }



                // Fields are added in the order resource, subscripcion, cobroID, and this list
                // replaces the empty one created above.
                processorFieldsPlaceToPay = new List<processorFieldsPlaceToPay>();
                processorFieldsPlaceToPay.Add(_processorFieldsPlaceToPay);
                processorFieldsPlaceToPay.Add(_processorFieldsPlaceToPay2);
                processorFieldsPlaceToPay.Add(_processorFieldsPlaceToPay1);

                tinf.request.fields = processorFieldsPlaceToPay;

                try
                {
                    // A non-numeric order id raises FormatException, and one above int.MaxValue,
                    // such as "9999999999", raises OverflowException. Either way requestId becomes
                    // 0 while requestId_String keeps the original text.
                    tinf.requestId = Convert.ToInt32(requestId);
                    tinf.requestId_String = requestId;
                }
                catch (Exception)
                {
                    tinf.requestId = 0;
                    tinf.requestId_String = requestId;
                }

                tinf.payment = listPaymentAnswerPlaceToPay;

                return tinf;

            }
            catch (Exception e)
            {
                // Any failure in the mapping is passed on to the caller, so a partially built
                // result is never returned.
                throw e;
            }
        }

    }
}
