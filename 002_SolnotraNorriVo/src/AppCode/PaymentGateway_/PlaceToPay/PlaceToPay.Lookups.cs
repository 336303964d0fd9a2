using NorriVo.Core.BLL;
using System;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PlaceToPay
{
    /// <summary>
    /// The IPaymentGateway members that PlaceToPay answers through the calls it already has: a
    /// transaction found by reference is queried by the gateway request id stored with it.
    /// </summary>
    public partial class PlaceToPay
    {
        /// <summary>
        /// Queries a transaction already marked as used (GetTransactionByReferenciaused) by the
        /// request id stored with it; throws when no such transaction is stored.
        /// </summary>
        public Entities.PlaceToPay.TransactionInformationPlaceToPay getTransactionUsed(string reference, int cdgimnasio, bool automaticDebit)
        {
            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
            global::NorriVo.Core.DAL.PEL_Transaccion transaccion = transaccionesBll.GetTransactionByReferenciaused(reference, cdgimnasio);
            if (transaccion == null)
                throw new Exception("No se encontró la transacción enviada");
            global::NorriVo.Core.DAL.PEL_TransaccionDetalle transaccionDetalle = transaccionesBll.GetTransactionDetalleByReferencia(reference, cdgimnasio);

            return getTransactionLost(transaccion.cdgimnasio, Convert.ToInt32(transaccion.strTransactionId), transaccionDetalle.det_intIdSucursal);
        }

        /// <summary>
        /// Same as the request-id overload, the id being the one stored with the transaction of
        /// this reference (or, failing that, with the used one); throws when neither is stored.
        /// </summary>
        public Entities.PlaceToPay.TransactionInformationPlaceToPay getTransactionLost(int cdgimnasio, string reference, int sucursal)
        {
            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);
            global::NorriVo.Core.DAL.PEL_Transaccion transaccion = transaccionesBll.GetTransactionByReferencia(reference, cdgimnasio);
            if (transaccion == null)
            {
                transaccion = transaccionesBll.GetTransactionByReferenciaused(reference, cdgimnasio);
                if (transaccion == null)
                    throw new Exception("No se encontró la transacción enviada");
            }

            return getTransactionLost(cdgimnasio, Convert.ToInt32(transaccion.strTransactionId), sucursal);
        }

        /// <summary>PlaceToPay keeps the card inside its own checkout: there is no separate tokenizing call.</summary>
        public Entities.PAYU.AnswerTokenize tokenize(global::NorriVo.Core.Entidades.dataTokenize tk)
        {
            throw new NotSupportedException("PlaceToPay no tokeniza tarjetas fuera de su sesión de pago");
        }

        /// <summary>PlaceToPay charges a card only through a subscription token (collectPay).</summary>
        public Entities.PlaceToPay.TransactionInformationPlaceToPay collectPayBeforeTokenize(global::NorriVo.Core.Entidades.dataTokenize tk, int cdgimnasio, string referenceCollect)
        {
            throw new NotSupportedException("PlaceToPay cobra solo con el token de una suscripción");
        }
    }
}
