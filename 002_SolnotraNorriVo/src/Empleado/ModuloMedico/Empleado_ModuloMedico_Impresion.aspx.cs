/*
 * Supports printing clinical histories through three page methods. getConsultation lists
 * consultations by date range, branch and client. getConsultationDetail writes one print log row
 * per chosen consultation id with the given reason, then returns the print data for those ids.
 * getSignature returns signature records for the same ids. Each public method requires the
 * "Empleado" session and a passing Generic.validatePermissions check, then calls a private
 * overload that adds the session's gym code. The id-based methods join the ids into
 * comma-separated text for PrintClinicHistoryBll.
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
    public class Empleado_ModuloMedico_Impresion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                return;

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)Session["Empleado"];

        }

        /// <summary>
        /// Throws "SessionFailed" when there is no session and "NotPermission" when the permission
        /// check fails. The exception message is the only thing that tells the two failures apart.
        /// </summary>
        [WebMethod]
        public static List<eConsultation> getConsultation(DateTime initialDate, DateTime endDate, int branchID, string clientID)
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            if (Generic.validatePermissions(objSession))
            {
                return getConsultation(initialDate, endDate, branchID, clientID, objSession.cdgimnasio);
            }
            else
            {
                throw new Exception("NotPermission");
            }
        }
        /// <summary>
        /// The gym code always comes from the session, never from the request parameters.
        /// </summary>
        private static List<eConsultation> getConsultation(DateTime initialDate, DateTime endDate, int branchID, string clientID, int cdgimnasio)
        {
            List<eConsultation> consultation = new List<eConsultation>();
            MedicalConsultationBll medicalConsultationBll = new MedicalConsultationBll();
            consultation = medicalConsultationBll.getByBranchClientDate(initialDate, endDate, branchID, clientID, cdgimnasio);
            return consultation;
        }

        [WebMethod]
        public static List<ePrintClinicHistory> getConsultationDetail(List<int> consultations, string reason)
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            if (Generic.validatePermissions(objSession))
            {
                // Logging happens before the detail is fetched. A request is logged even if the
                // fetch later fails or returns nothing.
                saveLog(reason, objSession.IdentificacionUsuario, objSession.NombreUsuario, consultations);
                return getConsultationDetail(consultations, objSession.cdgimnasio);
            }
            else
            {
                throw new Exception("NotPermission");
            }
        }
        /// <summary>
        /// All rows in one call share a single timestamp taken before the loop. Each id gets its
        /// own insert, so duplicate ids give duplicate rows and an empty list writes nothing.
        /// </summary>
        private static void saveLog(string reason, string userID, string userName, List<int> consultations)
        {
            LogPrintClinicHistoryBll logPrintClinicHistoryBll = new LogPrintClinicHistoryBll();
            DateTime dtm = DateTime.Now;
            foreach (int id in consultations)
            {
                LogPrintClinicHistory log = new LogPrintClinicHistory();
                log.MedicalConsultationID = id;
                log.PrintDate = dtm;
                log.Reason = reason;
                log.UserID = userID;
                log.UserName = userName;
                logPrintClinicHistoryBll.insert(log);
            }
        }
        /// <summary>
        /// For ids [12, 15, 20], the loop builds "12,15,20," and the Substring drops the trailing
        /// comma, giving "12,15,20". An empty list gives "", which is passed on as is.
        /// </summary>
        private static List<ePrintClinicHistory> getConsultationDetail(List<int> consultations, int cdgimnasio)
        {
            string consultationString = "";
            foreach (int id in consultations)
            {
                consultationString += id.ToString() + ",";
            }

            if (consultationString != "")
            {
                consultationString = consultationString.Substring(0, consultationString.Length - 1);
            }
            
            PrintClinicHistoryBll printClinicHistoryBll = new PrintClinicHistoryBll();
            List<ePrintClinicHistory> listPrintClinicHistory = new List<ePrintClinicHistory>();
            listPrintClinicHistory = printClinicHistoryBll.printClinicHistory(consultationString, cdgimnasio);
            return listPrintClinicHistory;
        }

        [WebMethod]
        public static List<eSignatureRegister> getSignature(List<int> consultations)
        {
            ObjSession objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
            {
                throw new Exception("SessionFailed");
            }

            if (Generic.validatePermissions(objSession))
            {
                return getSignature(consultations,  objSession.cdgimnasio);
            }
            else
            {
                throw new Exception("NotPermission");
            }
        }
        /// <summary>
        /// Joins the ids exactly as getConsultationDetail does, but writes no print log.
        /// </summary>
        private static List<eSignatureRegister> getSignature(List<int> consultations,int cdgimnasio)
        {
            string consultationString = "";
            foreach (int id in consultations)
            {
                consultationString += id.ToString() + ",";
            }

            if (consultationString != "")
            {
                consultationString = consultationString.Substring(0, consultationString.Length - 1);
            }

            PrintClinicHistoryBll printClinicHistoryBll = new PrintClinicHistoryBll();
            List<eSignatureRegister> eSignatureRegister = new List<eSignatureRegister>();
            eSignatureRegister = printClinicHistoryBll.getSignature(consultationString, cdgimnasio);
            return eSignatureRegister;
        }

    }
}
