using System;
// using NorriVo.Core.DAO;  (namespace not in the project; nothing here uses it)
// using NorriVo.Core.EL;  (namespace not in the project; nothing here uses it)
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.AppCode.Pagos
{
    public class Token
    {
        Autenticacion auth = new Autenticacion();

        public Token()
        { }

        /// <summary>
        /// Returns true whenever DeleteToken returns; any exception reaches the caller.
        /// </summary>
        public bool destokenizar(decimal valor, int cdgimnasio, int IdSucursal, string id_token)
        {
            bool result = false;
            PEL_TokenBll objTokenBll = new PEL_TokenBll();
            // A null id_token throws on Trim before any delete.
            objTokenBll.DeleteToken((id_token).Trim());
            result = true;
            return result;
        }
    }
}
