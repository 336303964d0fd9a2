/*
 * Turns a PayU reporting response, read through dynamic member access, into a PlaceToPay-shaped
 * transaction record, so the PlaceToPay status and payment types can describe a PayU transaction.
 * Each field is read first with the transaction node as a single object, then as its first array
 * element, and falls back to a default when both reads throw. The PayU state and response code are
 * passed to getStateByTransactionPayU and getMessageByTransactionPayU to fill the status and its
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Dynamic;
using System.Xml.Serialization;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU{
    public partial class PAYU: IPaymentGateway{
         /// <summary>
         /// Reads every value from ac and returns a record whose payment list holds exactly one
         /// entry.
         /// </summary>
         private Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay convertToTransactionInformationPay(Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU.TransactionInformationPayU ac1, dynamic ac)
         {
              try
              {
                   string authorizationCode = "";
                   string created_date = "";
                   string statusTransa = "";
                   string reason = "";
                   string franchise = "";
                   // The transaction node can be a single object or a list, so the direct path is
                   // tried before index [0]; if both throw, the authorization code stays an empty
                   // string.
                   try { authorizationCode = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.authorizationCode.ToString(); } catch { 
                        try { authorizationCode = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.authorizationCode.ToString(); } catch { } }
                                        // localDate is only used when no operation date can be
                                        // read from either shape.
                                        DateTime localDate = DateTime.Now;
                   try
                   {
                        // Without an operationDate, the date becomes today's date with the time
                        // dropped, formatted as yyyy-MM-dd.
                        created_date = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.operationDate.ToString(); } catch {
                   try { created_date = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.operationDate.ToString(); } catch
                   { localDate = DateTime.Now;
                       localDate = localDate.Date;
                       created_date = localDate.ToString("yyyy-MM-dd"); }
                   }
                   try
                   {
                        statusTransa = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.state.ToString(); } catch {
                   try { statusTransa = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.state.ToString(); } catch
                   {
                       // When neither shape yields a state, the transaction is reported as
                       // PENDING, so missing data is shown as an unresolved transaction.
                       statusTransa = "PENDING";
                   }
                   }
                   try
                   {
                        // The response code becomes the status reason and is also one of the two
                        // inputs to the message lookup; it stays empty if absent.
                        reason = ac.reportingResponse.result.payload.order.transactions.transaction.transactionResponse.responseCode.ToString();
                   } catch {
                   try { reason = ac.reportingResponse.result.payload.order.transactions.transaction[0].transactionResponse.responseCode.ToString(); } catch
                   {
                   } }
                   try
                   {
                        // PayU's paymentMethod fills the franchise field, staying empty when it
                        // cannot be read.
                        franchise = ac.reportingResponse.result.payload.order.transactions.transaction.paymentMethod.ToString(); } catch {
                        try { franchise = ac.reportingResponse.result.payload.order.transactions.transaction[0].paymentMethod.ToString(); } catch
                   {
                   } }

                   Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay ac2 = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.TransactionInformationPlaceToPay();
                   // The overall status and the payment status are built from the same values but
                   // as separate objects, so a later change to one does not alter the other.
                   ac2.status = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay() { date = created_date, message = getMessageByTransactionPayU(statusTransa, reason), status = getStateByTransactionPayU(statusTransa), reason = reason };
                   Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.paymentAnswerPlaceToPay payment = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.paymentAnswerPlaceToPay();
                   payment.status = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.statusPlaceToPay() { date = created_date, message = getMessageByTransactionPayU(statusTransa, reason), status = getStateByTransactionPayU(statusTransa), reason = reason };
                   payment.authorization = authorizationCode;
                   payment.franchise = franchise;
                   // No issuer name is set, and the amount carries only the currency COP, with no
                   // value.
                   payment.issuerName = "";
                   payment.amount = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.amountAnswerPlaceToPay();
                   payment.amount.from = new Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.amountPlaceToPay() { currency = "COP" };
                   List<Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.paymentAnswerPlaceToPay> pagos = new List<Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay.paymentAnswerPlaceToPay>();
                   pagos.Add(payment);
                   ac2.payment = pagos;
                   return ac2;
              }
              catch (Exception Z)
              {
                   // Any failure while building the result propagates to the caller.
                   throw Z;
              }
         }
    }
}
