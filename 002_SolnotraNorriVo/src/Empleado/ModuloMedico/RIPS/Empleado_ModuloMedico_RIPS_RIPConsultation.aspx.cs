/*
 * Returns the RIP consultation rows for a date range and branch in the session's gym. It throws
 * "SessionFailed" without the "Empleado" session. It does not call Generic.validatePermissions.
 * Unlike the RIP transaction and RIP user pages, an empty result is reported as an error rather
 * than returned.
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
    public class Empleado_ModuloMedico_RIPS_RIPConsultation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

        }

        [WebMethod]
        public static List<eRIPConsultation> generateRIPConsultation(DateTime initialDate, DateTime endDate, int branchID)
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            return generateRIPConsultation(initialDate, endDate, branchID, objSession.cdgimnasio);
        }
        private static List<eRIPConsultation> generateRIPConsultation(DateTime initialDate, DateTime endDate, int branchID, int cdgimnasio)
        {
            List<eRIPConsultation> lstRIPConsultation = new List<eRIPConsultation>();
            
            RIPBll generateRIPBll = new RIPBll();
            lstRIPConsultation = generateRIPBll.getRIPConsultation(initialDate, endDate, branchID, cdgimnasio);

            // The condition is only true for a count of zero. The exception message is what
            // reaches the caller in that case.
            if (lstRIPConsultation.Count <= 0)
            {
                throw new Exception("No existen consultas para generar el RIP");
            }

            return lstRIPConsultation;
        }
    }
}
