/*
 * Returns the RIP transaction rows for a date range and branch in the session's gym. It throws
 * "SessionFailed" without the "Empleado" session and performs no Generic.validatePermissions
 * check. The work is delegated to RIPBll.getRIPTransaction.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Security;

using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.ModuloMedico.RIPS
{
    public class Empleado_ModuloMedico_RIPS_RIPTransaction : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

        }

        [WebMethod]
        public static List<eRIPTransaction> generateRIPTransaction(DateTime initialDate, DateTime endDate, int branchID)
        {           
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return generateRIPTransaction(initialDate, endDate, branchID, objSession.cdgimnasio);
        }
        /// <summary>
        /// Whatever RIPBll returns goes back unchanged, so an empty list reaches the caller as an
        /// empty list, not as an error.
        /// </summary>
        private static List<eRIPTransaction> generateRIPTransaction(DateTime initialDate, DateTime endDate, int branchID, int cdgimnasio)
        {
            List<eRIPTransaction> lstRIPTransaction = new List<eRIPTransaction>();
            RIPBll generateRIPBll = new RIPBll();
            lstRIPTransaction = generateRIPBll.getRIPTransaction(initialDate, endDate, branchID, cdgimnasio);
           
            return lstRIPTransaction;
        }
    }
}
