using System;
using Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU
    {
        /// <summary>
        /// PayU's reports are asked by reference (getTransactionLost(cdgimnasio, reference, sucursal));
        /// a lookup by a gateway request id alone is not part of its reporting calls here.
        /// </summary>
        public TransactionInformationPlaceToPay getTransactionLost(int cdgimnasio, int requestID, int sucursal)
        {
            throw new NotSupportedException("PayU consulta las transacciones por referencia, no por id de solicitud");
        }
    }
}
