/*
 * Returns the data needed to download a client's contract for one invoice, through a page web
 * method. The call first rejects zero ids or an empty client id. It then requires the "Cliente"
 * session to belong to the same gym and client. Finally it checks the gym, the branch and the
 * client, in that order, before loading the contract data. Each failed step throws an exception
 * with its own message rather than returning null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public class Cliente_HistoriaClinica_DownloadContract : System.Web.UI.Page
    {
        #region --Reference
        #endregion

        #region --Initialization
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion

        #region --Methods

        /// <summary>
        /// Obtiene todos los datos del contrato para descargarlo en la sección de cliente
        /// </summary>
        /// <param name="gymId"></param>
        /// <param name="clientId"></param>
        /// <param name="invoiceId"></param>
        /// <returns></returns>
        [WebMethod]
        public static eDataToDownloadContract GetDataToDownloadContract(int gymId, string clientId, int invoiceId, int branchId)
        {
            GimnasioBll gymBll = new GimnasioBll();
            SucursalesBll sucursalBll = new SucursalesBll();
            ClientesBll clientBll = new ClientesBll();
            PlanesUsuarioBll planUserBll = new PlanesUsuarioBll();
            eDataToDownloadContract data = new eDataToDownloadContract();

            // Zero ids and a null or empty client id are rejected before any session read or
            // lookup runs.
            if(invoiceId == 0 || invoiceId.ToString() == string.Empty ||
                branchId == 0 || branchId.ToString() == string.Empty ||
                string.IsNullOrEmpty(clientId) ||
                gymId == 0 || gymId.ToString() == string.Empty)
            {
                throw new Exception("Alguno de los datos enviados no es correcto, por lo tanto no se puede guardar la Encuesta Médica.");
            }

            // The session comes from the "Cliente" key written at client login, so an
            // unauthenticated request leaves it null.
            ObjSession session = (ObjSession)HttpContext.Current.Session["Cliente"];
            // This ties the request to the logged-in client, so nobody can ask for another
            // client's or another gym's contract; for example, session gym 5 with gymId 7 throws
            // "SessionFailed".
            if (session == null || session.cdgimnasio != gymId || session.IdentificacionUsuario != clientId)
            {
                throw new Exception("SessionFailed");
            }

            // The checks are nested so that the first one to fail decides which message is thrown:
            // gym first, then the branch within that gym, then the client within that gym.
            if(gymBll.ValidateGym(gymId)) 
            {
                if (sucursalBll.ValidateBranch(gymId, branchId))
                {
                    if (clientBll.ValidateClient(clientId, gymId))
                    {
                        data = planUserBll.GetDataContract(gymId, branchId, invoiceId, clientId);
                        // A null result from the contract lookup is reported as a missing invoice,
                        // not returned to the caller.
                        if (data == null)
                        {
                            throw new Exception("La factura no existe.");
                        }
                        return data;
                    }
                    throw new Exception("El cliente no existe.");
                }
                throw new Exception("La sucursal no se encontró");
            }
            throw new Exception("El gimnasio no se encontró.");

        }

        #endregion
    }
}
