using System;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.PlaceToPay
{
    /// <summary>
    /// The login block PlaceToPay asks with every request, for a gym's branch and payment method:
    /// the commerce login, a fresh seed (now, ISO 8601), a random nonce sent in Base64 and the
    /// tranKey Base64(SHA-1(nonce + seed + secret key)), as General computes them. Throws when the
    /// gym has no commerce data for that branch and payment method.
    /// </summary>
    public class AuthenticationData
    {
        public authPlaceToPay auth { get; set; }

        public AuthenticationData(int cdgimnasio, int idBranch, int paymentMethodID)
        {
            var dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dataCommerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, idBranch, paymentMethodID);
            if (dataCommerce == null)
            {
                throw new Exception("El gimnasio no tiene datos de comercio");
            }

            string seed = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
            string nonce = Guid.NewGuid().ToString("N");

            auth = new authPlaceToPay();
            auth.login = dataCommerce.identifier;
            auth.seed = seed;
            auth.nonce = General.getNonce(nonce);
            auth.tranKey = General.getTranKey(nonce, seed, dataCommerce.transactionalKey);
        }
    }
}
