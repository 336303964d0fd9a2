/*
 * Lists clinical-history print log entries. getLogImpresion requires the "Empleado" session
 * ("SessionFailed") and a passing Generic.validatePermissions check ("NotPermission"). It then
 * queries LogPrintClinicHistoryBll, the same BLL the print page inserts its log rows through,
 * filtered by date range, professional, client and the session's gym code.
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

namespace Solnotra.NorriVo.Empleado.ModuloMedico
{
    public class Empleado_ModuloMedico_LogImpresion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

        }

        [WebMethod]
        public static List<eLogImpresion> getLogImpresion(DateTime initialDate, DateTime endDate, string professionalID,string clientID )
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            if (Generic.validatePermissions(objSession))
            {
                return getLogImpresion(initialDate, endDate, professionalID, clientID, objSession.cdgimnasio);
            }
            else
            {
                throw new Exception("NotPermission");
            }
        }
        /// <summary>
        /// The arguments are passed by position: dates, professional, client, then the gym code
        /// from the session.
        /// </summary>
        private static List<eLogImpresion> getLogImpresion(DateTime initialDate, DateTime endDate, string profesionalID, string clientID, int cdgimnasio)
        {
            List<eLogImpresion> logImpresion = new List<eLogImpresion>();
            LogPrintClinicHistoryBll logPrintClinicHistoryBll = new LogPrintClinicHistoryBll();
            logImpresion = logPrintClinicHistoryBll.getByDateProfesionalPatientGym(initialDate, endDate, profesionalID, clientID, cdgimnasio);
            return logImpresion;
        }

    }
}
