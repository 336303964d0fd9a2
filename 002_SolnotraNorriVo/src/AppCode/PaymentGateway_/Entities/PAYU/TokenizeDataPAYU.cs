using System;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PAYU
{
    /// <summary>
    /// The PayU CREATE_TOKEN request body: the merchant's credentials (by the branch of the
    /// transaction found through tk.reference) and the card typed by the buyer, whose token later
    /// charges the recurring payments.
    /// </summary>
    public class TokenizeDataPAYU
    {
        public string language { get; set; }

        public string command { get; set; }

        public merchant merchant { get; set; }

        public creditCardToken creditCardToken { get; set; }

        public TokenizeDataPAYU(global::NorriVo.Core.Entidades.dataTokenize tk)
        {
            global::NorriVo.Core.BLL.PEL_TransaccionesBll transactionBll = new global::NorriVo.Core.BLL.PEL_TransaccionesBll(tk.cdgimnasio);
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle transactionDetail = transactionBll.GetTransactionDetalleByReferencia(tk.reference, tk.cdgimnasio);
            if (transactionDetail == null)
            {
                throw new Exception("No se encontro transacción");
            }

            language = "es";
            command = "CREATE_TOKEN";
            merchant = new GeneralPAYU().getMerchant(tk.cdgimnasio, transactionDetail.det_intIdSucursal, (int)global::NorriVo.Core.Helpers.EnumPaymentMethodDataCommerce.CreditCard);
            creditCardToken = new creditCardToken();
            creditCardToken.payerId = tk.idCard;
            creditCardToken.name = tk.nameCard;
            creditCardToken.identificationNumber = tk.idCard;
            creditCardToken.paymentMethod = tk.paymentMethod;
            creditCardToken.number = tk.numberCard;
            // The year is typed with two digits, as for the charge before tokenizing: "27" and "05" give "2027/05".
            creditCardToken.expirationDate = Convert.ToInt32(tk.yearExpirate) + 2000 + "/" + tk.monthExpirate;
        }
    }
}
