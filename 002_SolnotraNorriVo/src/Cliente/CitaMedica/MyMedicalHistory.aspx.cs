/*
 * Serves a signed-in client's own medical history to the page's script through three static web
 * methods: one lists consultations in a date range, and two return signatures or physical-exam
 * details for chosen consultation IDs. Each web method reads the client object from session and
 * throws "SessionFailed" when it is missing, while the page load redirects to sign-in instead.
 * Signature and detail requests first load the client's consultations from 1900-01-01 to today and
 * keep only the requested IDs found there. The surviving IDs are then joined into a
 * comma-separated string for the business layer.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.CitaMedica
{
    public class Cliente_HistoriaClinica_MyMedicalHistory : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no client in session, the visitor goes to the sign-in page and any id query
            // value is carried along, so id=7 becomes IniciaSession.aspx?id=7.
            if (Session["Cliente"] == null)
            {
                String queryString = String.Empty;
                if (Request.QueryString["id"] != null)
                    queryString = "?id=" + Request.QueryString["id"].ToString();
                // Passing true ends the response, so nothing after the redirect runs for this
                // request.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + queryString), true);
            }

            else
            {
                if (!IsPostBack)
                {
                    ObjSession oS = new ObjSession();
                    oS = ((ObjSession)Session["Cliente"]);
                }

            }
        }

        [System.Web.Services.WebMethod]
        public static List<eConsultation> getMedicalHistoryRequest(DateTime initialDate, DateTime endDate)
        {
            var sessionCliente = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
            if (sessionCliente == null)
            {
                // A static web method has no page response to redirect, so a missing session
                // surfaces to the caller as this exception instead.
                throw (new Exception("SessionFailed"));
            }
            // The client identifier and cdgimnasio come from session rather than from parameters,
            // so the caller supplies only the date range.
            return getMedicalHistory(initialDate, endDate, sessionCliente.IdentificacionUsuario, sessionCliente.cdgimnasio);
        }

        private static List<eConsultation> getMedicalHistory(DateTime initialDate, DateTime endDate, String clientID, int cdgimnasio)
        {
            List<eConsultation> listHistory = new List<eConsultation>();
            MedicalConsultationBll oMedical = new MedicalConsultationBll();

            // The third argument is passed as 0 exactly as written; the client identifier and
            // cdgimnasio scope the lookup.
            listHistory = oMedical.getByBranchClientDate(initialDate, endDate, 0, clientID, cdgimnasio);

            return listHistory;
        }

        [System.Web.Services.WebMethod]
        public static List<eSignatureRegister> getSignature(List<int> consultations)
        {
            var sessionCliente = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
            if (sessionCliente == null)
            {
                throw (new Exception("SessionFailed"));
            }
            // Starting at 1900-01-01 and ending today covers every consultation up to today's
            // date, which is the ownership list used to filter the request.
            List<eConsultation> propias = getMedicalHistory(new DateTime(1900, 1, 1), DateTime.Today, sessionCliente.IdentificacionUsuario, sessionCliente.cdgimnasio);
            // Keeps only IDs the client owns, so a request for [5, 9, 12] where 9 belongs to
            // someone else becomes [5, 12]; repeated IDs stay repeated.
            consultations = consultations.FindAll(id => propias.Exists(c => c.medicalConsultationID == id));
            return getSignature(consultations, sessionCliente.cdgimnasio);
        }

        private static List<eSignatureRegister> getSignature(List<int> consultations, int cdgimnasio)
        {
            string consultationsList = String.Empty;
            foreach (int item in consultations)
            {
                // Builds "5,12," from [5, 12]; each ID is followed by a comma.
                consultationsList = consultationsList + item.ToString() + ",";
            }

            if (consultationsList != String.Empty)
            {
                // Drops the trailing comma, giving "5,12"; the check skips an empty list, where
                // Substring would get length -1 and throw.
                consultationsList = consultationsList.Substring(0, consultationsList.Length - 1);
            }

            PrintClinicHistoryBll oPrintClinicHistoryBll = new PrintClinicHistoryBll();
            List<eSignatureRegister> returnValue = new List<eSignatureRegister>();
            returnValue = oPrintClinicHistoryBll.getSignature(consultationsList, cdgimnasio);
            return returnValue;
        }

        [System.Web.Services.WebMethod]
        public static List<eMyMedicalHistory> getConsultationDetail(List<int> consultations)
        {
            var sessionCliente = (ObjSession)System.Web.HttpContext.Current.Session["Cliente"];
            if (sessionCliente == null)
            {
                throw (new Exception("SessionFailed"));
            }
            List<ePrintClinicHistory> oePCH = new List<ePrintClinicHistory>();
            List<eConsultation> propias = getMedicalHistory(new DateTime(1900, 1, 1), DateTime.Today, sessionCliente.IdentificacionUsuario, sessionCliente.cdgimnasio);
            // Same ownership filter as for signatures, so details are returned only for the
            // client's own consultations.
            consultations = consultations.FindAll(id => propias.Exists(c => c.medicalConsultationID == id));
            oePCH = getConsultationDetail(consultations, sessionCliente.cdgimnasio);

            List<eMyMedicalHistory> oeMMH = new List<eMyMedicalHistory>();
            // Each consultation's physical exam is wrapped in a one-element list, so this yields
            // exactly one history row per consultation returned.
            for (int i = 0; i < oePCH.Count; i++)
            {
                List<ePrintPhysicalExam> oePE = new List<ePrintPhysicalExam>();
                oePE.Add(oePCH[i].consultation.physicalExam);

                for (int j = 0; j < oePE.Count; j++)
                {
                    // Copies the appointment number and consultation ID from the header, plus
                    // every exam section, into the flat result the script receives.
                    eMyMedicalHistory oMHC = new eMyMedicalHistory
                    {
                        appointment = oePCH[i].header.numberAppointment,
                        consultationID = oePCH[i].header.consultationID,
                        goalAndVitalSign = oePE[j].goalAndVitalSign,
                        foldsAndPerimeters = oePE[j].foldsAndPerimeters,
                        formulas = oePE[j].formulas,
                        backRisk = oePE[j].backRisk,
                        lowerKineticHipRisk = oePE[j].lowerKineticHipRisk,
                        hipRiskHigherKinetics = oePE[j].hipRiskHigherKinetics,
                        somatotype = oePE[j].somatotype,
                        somatotypePerformFields = oePE[j].somatotypePerformFields,
                        flexibility = oePE[j].flexibility,
                        flexibilityPerformFields = oePE[j].flexibilityPerformFields,
                        AMA = oePE[j].AMA,
                        AMAPerformFields = oePE[j].AMAPerformFields,
                        posture = oePE[j].posture,
                        boneStructureAndPain = oePE[j].boneStructureAndPain,
                        valoration = oePE[j].valoration
                    };
                    oeMMH.Add(oMHC);
                }
            }
            return oeMMH;
        }

        private static List<ePrintClinicHistory> getConsultationDetail(List<int> consultations, int cdgimnasio)
        {
            string consultationsList = String.Empty;
            foreach (int item in consultations)
            {
                // Same comma join and trailing-comma trim as the signature helper, feeding the
                // print business layer.
                consultationsList = consultationsList + item.ToString() + ",";
            }

            if (consultationsList != String.Empty)
            {
                consultationsList = consultationsList.Substring(0, consultationsList.Length - 1);
            }

            PrintClinicHistoryBll oPrintClinicHistoryBll = new PrintClinicHistoryBll();
            List<ePrintClinicHistory> returnOePCH = new List<ePrintClinicHistory>();
            returnOePCH = oPrintClinicHistoryBll.printClinicHistory(consultationsList, cdgimnasio);
            return returnOePCH;
        }
    }
}
