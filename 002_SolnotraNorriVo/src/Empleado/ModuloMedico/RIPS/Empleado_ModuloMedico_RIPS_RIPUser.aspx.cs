/*
 * Returns the RIP user rows for a date range, branch and type in the session's gym. It throws
 * "SessionFailed" without the "Empleado" session and performs no Generic.validatePermissions
 * check. The work is delegated to RIPBll.getRIPUser.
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
    public class Empleado_ModuloMedico_RIPS_RIPUser : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

        }

        [WebMethod]
        public static List<eRIPUser> generateRIPUser(DateTime initialDate, DateTime endDate, int branchID,int type)
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return generateRIPUser(initialDate, endDate, branchID, type, objSession.cdgimnasio);
        }
        /// <summary>
        /// The type value is forwarded to RIPBll.getRIPUser without checks, and the result, empty
        /// or not, is returned as is.
        /// </summary>
        private static List<eRIPUser> generateRIPUser(DateTime initialDate, DateTime endDate, int branchID, int type, int cdgimnasio)
        {
            List<eRIPUser> lstRIPUser = new List<eRIPUser>();
            RIPBll generateRIPBll = new RIPBll();
            lstRIPUser = generateRIPBll.getRIPUser(initialDate, endDate, branchID, type, cdgimnasio);
            return lstRIPUser;
        }
    }
}
