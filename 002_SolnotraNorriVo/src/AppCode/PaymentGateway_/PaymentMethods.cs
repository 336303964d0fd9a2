/*
 * Declares two parallel payment gateway contracts with the same operations: sessions for one-off
 * and subscription payments, transaction queries, charging, card tokenization, and recovery of
 * lost transactions. IPaymentGateway returns PlaceToPay transaction entities and IPaymentGatewayDF
 * returns DataFast ones. Both share the eSessionPay session type and the PAYU AnswerTokenize
 * result, so the choice of interface decides only which transaction type a caller receives.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode.Pagos;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_
{
    public interface IPaymentGateway
    {
        /*Interface para Payment Gateway*/
        
        eSessionPay getSession(DatosPago dp,bool renueve);
        eSessionPay getSessionSubscription(DatosPago dp,string page);
        
        Entities.PlaceToPay.TransactionInformationPlaceToPay getTransaction(string reference, int cdgimnasio,bool automaticDebit);
        Entities.PlaceToPay.TransactionInformationPlaceToPay getTransactionUsed(string reference, int cdgimnasio, bool automaticDebit);
        Entities.PlaceToPay.TransactionInformationPlaceToPay getTransactionSubscription(string reference, int cdgimnasio, bool automaticDebit);

        /// <summary>
        /// Takes an existing transaction plus a subscription reference and a new collection
        /// reference, and returns the resulting transaction.
        /// </summary>
        Entities.PlaceToPay.TransactionInformationPlaceToPay collectPay(Entities.PlaceToPay.TransactionInformationPlaceToPay tI, int cdgimnasio, string referenceSubscription, string referenceCollect);

        Entities.PAYU.AnswerTokenize tokenize(dataTokenize tk);

        /// <summary>
        /// The lost-transaction lookup is overloaded: by numeric request id or by string reference,
        /// each limited to a club and branch.
        /// </summary>
        Entities.PlaceToPay.TransactionInformationPlaceToPay getTransactionLost(int cdgimnasio, int requestID, int sucursal);
        Entities.PlaceToPay.TransactionInformationPlaceToPay getTransactionLost(int cdgimnasio, string reference, int sucursal);

        string getStatusTransaction(int cdgimnasio, string reference, int sucursal, int paymentMethodID);

        /// <summary>
        /// Charges directly from tokenization data. It takes a collection reference but no
        /// subscription reference.
        /// </summary>
        Entities.PlaceToPay.TransactionInformationPlaceToPay collectPayBeforeTokenize(dataTokenize tk, int cdgimnasio, string referenceCollect);
    }
    public interface IPaymentGatewayDF
    {
        /*Interface para Payment Gateway*/

        eSessionPay getSession(DatosPago dp,bool renueve);
        eSessionPay getSessionSubscription(DatosPago dp,string page);

        Entities.DataFast.TransactionInformationDataFast getTransaction(string reference, int cdgimnasio, bool automaticDebit);
        Entities.DataFast.TransactionInformationDataFast getTransactionUsed(string reference, int cdgimnasio, bool automaticDebit);
        Entities.DataFast.TransactionInformationDataFast getTransactionSubscription(string reference, int cdgimnasio, bool automaticDebit);

        Entities.DataFast.TransactionInformationDataFast collectPay(Entities.DataFast.TransactionInformationDataFast tI, int cdgimnasio, string referenceSubscription, string referenceCollect);

        /// <summary>
        /// Tokenization returns the same PAYU entity as in IPaymentGateway.
        /// </summary>
        Entities.PAYU.AnswerTokenize tokenize(dataTokenize tk);

        Entities.DataFast.TransactionInformationDataFast getTransactionLost(int cdgimnasio, int requestID, int sucursal);
        Entities.DataFast.TransactionInformationDataFast getTransactionLost(int cdgimnasio, string reference, int sucursal);

        string getStatusTransaction(int cdgimnasio, string reference, int sucursal, int paymentMethodID);

        Entities.DataFast.TransactionInformationDataFast collectPayBeforeTokenize(dataTokenize tk, int cdgimnasio, string referenceCollect);
    }
}
