/*
 * Serves a client's print view of their clinical history. On page load, a visitor with no
 * "Cliente" session is sent to the login page, and any "id" query value is carried along. The web
 * methods take the client id and gym from that session, not from the request. One lists the
 * client's consultations for a date range and branch. The other two take consultation ids, keep
 * only the ones the client owns, and pass them on as a comma-separated string to fetch print
 * details or signatures. Fetching details also writes one print log entry for each kept id.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public class Cliente_HistoriaClinica_Impresion : System.Web.UI.Page
    {
        #region --Initialization
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Cliente"] == null)
            {
                string param = "";
                if (Request.QueryString["id"] != null)
                    param = "?id=" + Request.QueryString["id"].ToString();
                // Passing true ends the response here, so the session-dependent branch below never
                // runs for a visitor who is not logged in.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + param), true);
            }
            else
            {
                if (!IsPostBack)
                {
                    ObjSession usuario = new ObjSession();
                    usuario = (ObjSession)Session["Cliente"];
                }


            }
        }
        #endregion

        #region --Web Methods
        /// <summary>
        /// The caller supplies only the dates and branch; the client and gym come from the session,
        /// so a client can list only their own consultations.
        /// </summary>
        [WebMethod]
        public static List<eConsultation> getConsultation(DateTime initialDate, DateTime endDate, int branchID)
        {
            ObjSession session = (ObjSession)HttpContext.Current.Session["Cliente"];

            if (session == null)
            {
                throw new Exception("SessionFailed");
            }

            return getConsultation(initialDate, endDate, branchID, session.IdentificacionUsuario, session.cdgimnasio);
        }

        /// <summary>
        /// This overload is shared by all three web methods; the list-by-date method uses it
        /// directly, and the other two use it to build their ownership check.
        /// </summary>
        private static List<eConsultation> getConsultation(DateTime initialDate, DateTime endDate, int branchID, string clientID, int cdgimnasio)
        {
            List<eConsultation> listConsultation = new List<eConsultation>();
            MedicalConsultationBll medicalConsultationBll = new MedicalConsultationBll();
            listConsultation = medicalConsultationBll.getByBranchClientDate(initialDate, endDate, branchID, clientID, cdgimnasio);
            return listConsultation;
        }

        [WebMethod]
        public static List<ePrintClinicHistory> getConsultationDetail(List<int> consultations)
        {
            ObjSession session;
            session = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (session == null)
            {
                throw new Exception("SessionFailed");
            }
            // The client's own consultations are loaded from 1 Jan 1900 through today, with branch
            // id 0, and serve as the ownership list for the requested ids.
            List<eConsultation> propias = getConsultation(new DateTime(1900, 1, 1), DateTime.Today, 0, session.IdentificacionUsuario, session.cdgimnasio);
            // Ids missing from that list are dropped silently, while duplicates survive; for
            // example, a request of [4, 9, 4] where only 4 is owned becomes [4, 4].
            consultations = consultations.FindAll(id => propias.Exists(c => c.medicalConsultationID == id));
            // Logging runs after filtering, so only owned ids are logged, and before the details
            // are fetched; a duplicated id gets one entry per occurrence.
            saveLog("", session.IdentificacionUsuario,session.NombreUsuario, consultations);

            DataTable dt = new DataTable();
            return getConsultationDetail(consultations, session.cdgimnasio);

        }

        /// <summary>
        /// All entries share one timestamp taken before the loop, and there is one insert per id,
        /// so an empty list writes nothing; each entry's Reason ends as the fixed text assigned
        /// last.
        /// </summary>
        private static void saveLog(string reason, string userID, string userName, List<int> consultations)
        {
            LogPrintClinicHistoryBll logPrintClinicHistoryBll = new LogPrintClinicHistoryBll();
            DateTime printDate = DateTime.Now;
            foreach (int consultationID in consultations)
            {
                LogPrintClinicHistory logPrintClinicHistory = new LogPrintClinicHistory();
                logPrintClinicHistory.MedicalConsultationID = consultationID;
                logPrintClinicHistory.PrintDate = printDate;                
                logPrintClinicHistory.Reason = reason;
                logPrintClinicHistory.UserID = userID;
                logPrintClinicHistory.UserName = userName;
                logPrintClinicHistory.Reason = "Impreso por el cliente";
                logPrintClinicHistoryBll.insert(logPrintClinicHistory);
            }
        }

        private static List<ePrintClinicHistory> getConsultationDetail(List<int> consultations, int cdgimnasio)
        {
            // The ids are joined into one string and the trailing comma is cut, so [3, 8, 12]
            // becomes "3,8,12"; an empty list leaves "" and passes it on unchanged.
            string consultationsID = "";
            foreach (int consultation in consultations)
            {
                consultationsID += consultation.ToString() + ",";
            }
            if (consultationsID != "")
            {
                consultationsID = consultationsID.Substring(0, consultationsID.Length - 1);
            }
            PrintClinicHistoryBll printClinicHistoryBll = new PrintClinicHistoryBll();
            List<ePrintClinicHistory> clinicHistoryDetailList = new List<ePrintClinicHistory>();
            clinicHistoryDetailList = printClinicHistoryBll.printClinicHistory(consultationsID, cdgimnasio);
            return clinicHistoryDetailList;
        }

        [WebMethod]
        public static List<eSignatureRegister> getSignature(List<int> consultations)
        {
            ObjSession session = (ObjSession)(HttpContext.Current.Session["Cliente"]);
            if (session == null)
            {
                throw new Exception("SessionFailed");

            }
            // This is the same ownership filter used for the details, but no print log is written
            // for signatures.
            List<eConsultation> propias = getConsultation(new DateTime(1900, 1, 1), DateTime.Today, 0, session.IdentificacionUsuario, session.cdgimnasio);
            consultations = consultations.FindAll(id => propias.Exists(c => c.medicalConsultationID == id));
            return getSignature(consultations, session.cdgimnasio);


        }

        private static List<eSignatureRegister> getSignature(List<int> consultations, int cdgimnasio)
        {
            // The ids are joined the same way as for the details, so [3, 8] becomes "3,8".
            string consultationsID = "";
            foreach (int consultation in consultations)
            {
                consultationsID += consultation.ToString() + ",";
            }
            if (consultationsID != "")
            {
                consultationsID = consultationsID.Substring(0, consultationsID.Length - 1);
            }
            PrintClinicHistoryBll printClinicHistoryBll = new PrintClinicHistoryBll();
            List<eSignatureRegister> signatureList = new List<eSignatureRegister>();
            signatureList = printClinicHistoryBll.getSignature(consultationsID, cdgimnasio);
            return signatureList;
        }
        #endregion
    }
}
