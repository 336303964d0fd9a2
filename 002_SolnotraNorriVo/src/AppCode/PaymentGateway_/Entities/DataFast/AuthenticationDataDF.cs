using System;

namespace Solnotra.NorriVo.AppCode.PaymentGateway_.Entities.DataFast
{
    /// <summary>
    /// The login block of the DataFast requests, for a gym's branch and payment method: the
    /// commerce login, a fresh seed (now, ISO 8601), a random nonce sent in Base64 and the tranKey
    /// Base64(SHA-1(nonce + seed + secret key)), as GeneralDF computes them. Throws when the gym has
    /// no commerce data for that branch and payment method.
    /// </summary>
    public class AuthenticationDataDF
    {
        public authDataFast auth { get; set; }

        public AuthenticationDataDF(int cdgimnasio, int idBranch, int paymentMethodID)
        {
            var dataCommerceBll = new global::NorriVo.Core.BLL.DataCommerceBll(cdgimnasio);
            global::NorriVo.Core.Entidades.eDataCommerce dataCommerce = dataCommerceBll.getByGymBranchPaymentMethod(cdgimnasio, idBranch, paymentMethodID);
            if (dataCommerce == null)
            {
                throw new Exception("El gimnasio no tiene datos de comercio");
            }

            string seed = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
            string nonce = Guid.NewGuid().ToString("N");

            auth = new authDataFast();
            auth.login = dataCommerce.identifier;
            auth.seed = seed;
            auth.nonce = GeneralDF.getNonce(nonce);
            auth.tranKey = GeneralDF.getTranKey(nonce, seed, dataCommerce.transactionalKey);
        }
    }
}
