/*
 * Serves the employee clinical-history page. Page_Load only checks for a session, and nearly all
 * work runs in static page methods that the browser calls. Each method reads the employee object
 * from the "Empleado" session entry and fails with "SessionFailed" or "DeadSession" when it is
 * missing. It then passes the gym code and the professional's data to business-layer classes. A
 * query-string "type" decides where the patient comes from: 1 loads a stored appointment through
 * "idAppointment", and 2 reads "idClient" directly. getDataAppointment prepares a visit by making
 * sure a clinic history exists and storing the patient in session, which the content queries later
 * read; saving a consultation writes a header, then specialty detail, then optional appointment
 * closing and lock days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.BLL;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using System.Net.Sockets;
using System.Net.Security;
using System.Runtime.Remoting;
using MSCaptcha;
using Solnotra.NorriVo.wsMelleTia;

namespace Solnotra.NorriVo.Empleado.ModuloMedico
{
    /// <summary>
    /// Every callable member is static, so no page instance state survives between calls. The only
    /// state shared across requests is the ASP.NET session: the employee object under "Empleado"
    /// and the patient identification under "patientID".
    /// </summary>
    public class Empleado_ModuloMedico_HistoriaClinica : System.Web.UI.Page
    {

        /// <summary>
        /// Holds the patient identification in session so later page-method calls know which
        /// patient the visit is about. It is written only by the private getDataAppointment and
        /// read by the two clinic-history content methods.
        /// </summary>
        static String patientID
        {
            get
            {
                // The null-coalescing runs before ToString, so a missing key never throws and
                // yields "0". A content query made before getDataAppointment has run therefore
                // filters by client "0" rather than failing.
                return (HttpContext.Current.Session["patientID"] ?? "0").ToString();
            }
            set
            {
                // Writes straight into the current request's session, so the value stays until
                // another getDataAppointment call replaces it or the session ends.
                HttpContext.Current.Session["patientID"] = value;
            }
        }

        /// <summary>
        /// On a normal page request, returns early when RegistrarSesion reports no active session;
        /// the employee object is read from session here as well.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)Session["Empleado"];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region WebMethod

        /// <summary>
        /// Returns the clinic-history section content for the session patient, narrowed by the
        /// supplied ID. The patient comes from patientID, so getDataAppointment must have run
        /// earlier in the same session for the result to belong to the right person.
        /// </summary>
        [WebMethod]
        public static List<eContentClinicHistory> getContentClinicHistorySessionID(int ID)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            // This message text is the only signal a caller gets that the employee login has
            // expired. Methods further down use "DeadSession" for the same case, so both strings
            // mean a lost session.
            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            // Overload resolution picks the private five-argument version of the same name. Gym
            // and specialty come from the session, and the client comes from the session-held
            // patientID.
            return getContentClinicHistorySessionID(session_Emp.cdgimnasio,
                                                session_Emp.IdentificacionUsuario,
                                                patientID,
                                                session_Emp.especialityid, ID);
        }

        /// <summary>
        /// Builds the header block for the consultation screen: the gym logo URL, gym name,
        /// professional's full name and branch name, stamped with the current time.
        /// </summary>
        [WebMethod]
        public static eInfoGymNutritionModule getInfoGym()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            // The display name joins the first name with ApellidoUsuario and falls back to
            // Apellido1 when that is null. Only identity, branch and specialty fields are filled;
            // the rest of eProfesionalInformation keeps its defaults.
            eProfesionalInformation profesional = new eProfesionalInformation()
            {
                IdentificacionUsuario = session_Emp.IdentificacionUsuario,
                NombreUsuario = session_Emp.NombreUsuario + " " + (session_Emp.ApellidoUsuario ?? session_Emp.Apellido1),
                IdSucursal = session_Emp.IdSucursal,
                Especialityid = session_Emp.especialityid,
                Especiality = session_Emp.especiality
            };

            return getInfoGymById(session_Emp.cdgimnasio, profesional);

        }

        #endregion WebMethod

        #region funciones

        /// <summary>
        /// Loads the gym and, when the professional has a branch, that branch, then assembles
        /// eInfoGymNutritionModule. The gym name, professional name and branch name are copied as
        /// they are. A null gym lookup is reported with "No se encontro el gimnasio".
        /// </summary>
        private static eInfoGymNutritionModule getInfoGymById(int cdgimnasio, eProfesionalInformation profesional)
        {
            GimnasioBll gm = new GimnasioBll();
            gim_gimnasio gim = gm.GetGymById(cdgimnasio);

            // img stays empty when the gym has no stored image name, so the client receives an
            // empty string instead of a partial URL.
            String img = "";

            if (gim.url_imagen != null)
            {
                #region  imagen
                var foto = gim.url_imagen;
                // Builds an absolute URL from the request's scheme, host and port, then the
                // application's virtual path and the fixed images folder. Example: authority A,
                // application path "/app" and stored file "logo.png" give A +
                // "/app/images/Gimnasios/logo.png".
                String host = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString();
                string applicationName = HttpContext.Current.Request.ApplicationPath.ToString();
                img = host + applicationName + "/images/Gimnasios/" + foto;
                #endregion imagen
            }

            SucursalesBll branchBll = new SucursalesBll();
            // A fresh, empty gim_sucursales stands in when IdSucursal is 0, so a professional
            // without a branch gets the empty entity's name instead of a lookup result.
            gim_sucursales branchGym = new gim_sucursales();
            if (profesional.IdSucursal != 0)
                branchGym = branchBll.GetBranchById(profesional.IdSucursal, cdgimnasio);

            // Created empty first and replaced only in the found-gym branch; the other branch
            // throws, so the empty instance is never returned.
            eInfoGymNutritionModule info = new eInfoGymNutritionModule();

            if (gim != null)
            {
                info = new eInfoGymNutritionModule()
                {
                    img = img,
                    name = gim.gim_nombre_gimnasio,
                    profesionalName = profesional.NombreUsuario,
                    creationDate = DateTime.Now,
                    branchName = branchGym.suc_strNombre
                };
            }
            else
            {
                throw new Exception("No se encontro el gimnasio");
            }

            return info;

        }

        /// <summary>
        /// Passes gym, specialty, client and the section-session ID to getByGymAndModuleSessionID,
        /// with null for the second and fifth arguments. The employee identification received here
        /// is not part of that call.
        /// </summary>
        private static List<eContentClinicHistory> getContentClinicHistorySessionID(int cdgimnasio, String employedID, String clientID, int especialityid, int ID)
        {
            SectionMedicalModuleBll sectionMedicalModuleBll = new SectionMedicalModuleBll();
            List<eContentClinicHistory> list = new List<eContentClinicHistory>();
            list = sectionMedicalModuleBll.getByGymAndModuleSessionID(cdgimnasio, null, especialityid, clientID, null, ID);

            return list;
        }

        /// <summary>
        /// Entry point that prepares a visit before any consultation data is read or saved. The
        /// query string must carry integer "id" and "type". A missing key makes ToString throw
        /// inside the try, and the catch replaces that with a readable message.
        /// </summary>
        [WebMethod]
        public static eAppointment getDataAppointment()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            int idAppointment = 0;
            try
            {
                // A missing or non-numeric "id" fails with "Ingrese desde el gimnasio". The
                // appointment record itself is looked up later through the separate
                // "idAppointment" key.
                idAppointment = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            }
            catch
            {
                throw new Exception("Ingrese desde el gimnasio");
            }

            int type = 0;
            try
            {
                // Example: "type=1" parses to 1 and takes the appointment path, and "type=2" takes
                // the direct-client path. Any other integer parses here but is rejected later with
                // "tipo de cita invalido".
                type = Convert.ToInt32(HttpContext.Current.Request.QueryString["type"].ToString());
            }
            catch
            {
                throw new Exception("No se encontro tipo de cita");
            }



            // Specialty name and id come from the session, not from the request. The parsed type
            // chooses the branch inside the private overload.
            return getDataAppointment(
                                        session_Emp,
                                        type,
                                        session_Emp.cdgimnasio,
                                        session_Emp.especialityid,
                                        session_Emp.especiality);

        }

        /// <summary>
        /// Saves demographic data edited on the form back to the client record. It repeats the same
        /// "id" and "type" query-string checks as getDataAppointment, then hands over the parsed
        /// type.
        /// </summary>
        [WebMethod]
        public static bool updateClient(ePatient patient)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            int idAppointment = 0;
            try
            {
                idAppointment = Convert.ToInt32(HttpContext.Current.Request.QueryString["id"].ToString());
            }
            catch
            {
                throw new Exception("Ingrese desde el gimnasio");
            }

            int type = 0;
            try
            {
                type = Convert.ToInt32(HttpContext.Current.Request.QueryString["type"].ToString());
            }
            catch
            {
                throw new Exception("No se encontro tipo de cita");
            }




            // Only the gym code and type are passed on; the private overload works out which
            // client to update by itself, from the appointment or from "idClient".
            return updateClient(patient, session_Emp.cdgimnasio, type);

        }

        /// <summary>
        /// Same as getContentClinicHistorySessionID without the section-session filter: it returns
        /// all section content for the employee's specialty and the patient held in session.
        /// </summary>
        [WebMethod]
        public static List<eContentClinicHistory> getContentClinicHistory()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getContentClinicHistory(session_Emp.cdgimnasio,
                                                session_Emp.IdentificacionUsuario,
                                                patientID,
                                                session_Emp.especialityid);

        }

        /// <summary>
        /// Answers in one round trip with two lookups: diagnostics whose name or code matches
        /// filter, and the full list of diagnostic types. Neither lookup receives the gym code.
        /// </summary>
        [WebMethod]
        public static eDiagnosticMaster getDiagnosticMaster(String filter)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            DiagnosticBll diagnosticBll = new DiagnosticBll();
            List<eGenericEntity> diagnostic = new List<eGenericEntity>();
            // The filter string is passed through unchanged, so its matching rules, including for
            // empty input, are those of DiagnosticBll.
            diagnostic = diagnosticBll.getDiagnosticByNameOrCode(filter);

            DiagnosticTypeBll diagnosticTypeBll = new DiagnosticTypeBll();
            List<eGenericEntity> diagnosticType = new List<eGenericEntity>();
            diagnosticType = diagnosticTypeBll.getDiagnosticType();

            eDiagnosticMaster diagnosticMaster = new eDiagnosticMaster()
            {
                diagnosticType = diagnosticType,
                diagnostic = diagnostic
            };
            return diagnosticMaster;

        }

        /// <summary>
        /// Returns the recommended-exercise catalog configured for the employee's gym.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getExcerciseMaster()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getRecommendedExcerciseMaster(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Searches objectives by name within the employee's gym; filter is passed through
        /// unchanged.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getObjetivesMaster(String filter)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getObjetivesMaster(filter, session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Returns the personal-history catalog configured for the employee's gym.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getPersonalHistoryMaster()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getPersonalHistoryMaster(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Saves one personal antecedent scoped to the session gym. The business object is created
        /// before the session check, but the check still throws before SavePersonalAntecedent runs,
        /// so nothing is saved without a session.
        /// </summary>
        [WebMethod]
        public static Boolean saveAntecedent(eAntecedent antecedent)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            AntecedentsBLL a = new AntecedentsBLL();

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return a.SavePersonalAntecedent(antecedent, session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Returns the family-background catalog for the employee's gym.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getFamilyBackgroundMaster()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getFamilyBackgroundMaster(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Returns the sports-background catalog for the employee's gym.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getSportsBackgroundMaster()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getSportsBackgroundMaster(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Returns the occupational-history catalog for the employee's gym.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getOccupationalHistoryMaster()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getOccupationalHistoryMaster(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Returns reference anthropometry for the age and sex codes sent by the caller. A session
        /// is required, but the lookup itself is not scoped by gym.
        /// </summary>
        [WebMethod]
        public static eGenericEntity getAnthropometry(int age, int sex)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getAnthropometryByAgeAndSex(age, sex);
        }

        /// <summary>
        /// One of four parallel save endpoints, one per specialty detail model. The professional's
        /// identity, name, branch and specialty always come from the session, never from the
        /// request body. closeFile decides whether the consultation stays editable and whether the
        /// linked appointment is closed and lock days applied.
        /// </summary>
        [WebMethod]
        public static Boolean saveConsultationDoctor(eMedicalModuleDoctor consultation, bool closeFile, ePerformFieldsToSave performFields)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return saveConsultationDoctor(consultation,
                                            session_Emp.cdgimnasio,
                                            session_Emp.IdentificacionUsuario,
                                            session_Emp.NombreUsuario,
                                            session_Emp.IdSucursal,
                                            closeFile,
                                            session_Emp.especialityid,
                                            session_Emp.especiality,
                                            performFields);
        }

        /// <summary>
        /// Same flow as saveConsultationDoctor, with the physiotherapist detail model and its own
        /// detail business class.
        /// </summary>
        [WebMethod]
        public static Boolean saveConsultationPhysiotherapist(eMedicalModulePhysiotherapist consultation, bool closeFile, ePerformFieldsToSave performFields)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return saveConsultationPhysiotherapist(consultation,
                                            session_Emp.cdgimnasio,
                                            session_Emp.IdentificacionUsuario,
                                            session_Emp.NombreUsuario,
                                            session_Emp.IdSucursal,
                                            closeFile,
                                            session_Emp.especialityid,
                                            session_Emp.especiality,
                                            performFields);
        }

        /// <summary>
        /// Same flow as saveConsultationDoctor, with the evaluator detail model and its own detail
        /// business class.
        /// </summary>
        [WebMethod]
        public static Boolean saveConsultationEvaluator(eMedicalModuleEvaluator consultation, bool closeFile, ePerformFieldsToSave performFields)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return saveConsultationEvaluator(consultation,
                                            session_Emp.cdgimnasio,
                                            session_Emp.IdentificacionUsuario,
                                            session_Emp.NombreUsuario,
                                            session_Emp.IdSucursal,
                                            closeFile,
                                            session_Emp.especialityid,
                                            session_Emp.especiality,
                                            performFields);
        }

        /// <summary>
        /// Same flow as saveConsultationDoctor, with the nutritionist detail model and its own
        /// detail business class.
        /// </summary>
        [WebMethod]
        public static Boolean saveConsultationNutritionist(eMedicalModuleNutritionist consultation, bool closeFile, ePerformFieldsToSave performFields)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return saveConsultationNutritionist(consultation,
                                            session_Emp.cdgimnasio,
                                            session_Emp.IdentificacionUsuario,
                                            session_Emp.NombreUsuario,
                                            session_Emp.IdSucursal,
                                            closeFile,
                                            session_Emp.especialityid,
                                            session_Emp.especiality,
                                            performFields);
        }

        /// <summary>
        /// Searches medicines by name. The helper receives the gym code, but the business call
        /// filters by name only.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getMedicineMaster(String filter)
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getMedicineMaster(filter, session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Returns the nutritional-supplement catalog; the lookup takes no gym code, so every gym
        /// sees the same list.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getNutritionalSupplementMaster()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getNutritionalSupplementsMaster();
        }

        /// <summary>
        /// Returns the feeding-schedule catalog; like supplements, it is not scoped by gym.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getFeedingScheduleMaster()
        {

            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getFeedingSchedulesMaster();
        }

        /// <summary>
        /// Attaches the given file entries to the patient's clinic history. The patient is resolved
        /// from the query string, not from the session-held patientID.
        /// </summary>
        [WebMethod]
        public static void saveClinicHistoryFile(List<eGenericEntity> files)
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            saveClinicHistoryFile(files, session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Lists the file entries stored against the clinic history of the patient resolved from
        /// the query string.
        /// </summary>
        [WebMethod]
        public static List<eGenericEntity> getClinicHistoryFile()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            return getClinicHistoryFile(session_Emp.cdgimnasio);
        }

        /// <summary>
        /// Reports whether the gym's configuration turns on health services with additional
        /// cashings.
        /// </summary>
        [WebMethod]
        public static bool validateCashingsHealthCare()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("SessionFailed");

            ConfiguracionBll confibll = new ConfiguracionBll(session_Emp.cdgimnasio);
            tblConfiguracion confi = new tblConfiguracion();

            confi = confibll.GetConfiguration(session_Emp.cdgimnasio);

            // The nullable flag counts only when it is present and true; a null setting
            // short-circuits to false.
            return (confi.HealthServicesWhitAdditionalCashings != null && Convert.ToBoolean(confi.HealthServicesWhitAdditionalCashings));
        }
        /// <summary>
        /// Returns the health-care cashings linked to the client in "idClient" for the session gym.
        /// A missing "idClient" key makes ToString throw, and nothing here catches it.
        /// </summary>
        [WebMethod]
        public static List<eCashingsHealthCare> CashingsHealthCare()
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("SessionFailed");
            #endregion validaSession

            String clientId = HttpContext.Current.Request.QueryString["idClient"].ToString();

            PlanesUsuarioBll userPlanBll = new PlanesUsuarioBll();

            return userPlanBll.getCashingsHealthCarebyClient(session_Emp.cdgimnasio, clientId);

        }

        #region AUXILIARES

        /// <summary>
        /// Resolves the patient the same way saveMedicalConsultation does. Type 1 loads the
        /// appointment from "idAppointment" and takes its patient identification; type 2 reads
        /// "idClient". It then lists the files of that patient's clinic history.
        /// </summary>
        private static List<eGenericEntity> getClinicHistoryFile(int cdgimnasio)
        {
            String clientId = "";
            Int32? appointmentId = null;
            Int32 type = 0;



            try
            {
                type = Convert.ToInt32(HttpContext.Current.Request.QueryString["type"].ToString());
            }
            catch
            {
                throw new Exception("No se encontro tipo de cita");
            }

            // Any type other than 1 or 2 leaves clientId as initialised and goes straight to the
            // history lookup.
            if (type == 1)
            {
                try
                {
                    appointmentId = Convert.ToInt32(HttpContext.Current.Request.QueryString["idAppointment"].ToString());
                }
                catch
                {
                    throw new Exception("identificador de cita invalido");
                }

                // The stored appointment replaces the parsed id and supplies the patient; a
                // missing appointment has already thrown inside getMedicalAppointment.
                tblCitas dataAppointment = getMedicalAppointment(Convert.ToInt32(appointmentId), cdgimnasio);
                appointmentId = dataAppointment.intPkCita;
                clientId = dataAppointment.strIdentificacionPaciente;


            }
            else if (type == 2)
            {
                clientId = HttpContext.Current.Request.QueryString["idClient"].ToString();
                appointmentId = null;
            }


            eClinicHistory clinicHistory = new eClinicHistory();
            ClinicHistoryBll clinicHistoryBll = new ClinicHistoryBll();
            clinicHistory = clinicHistoryBll.getClinicHistoryByClient(clientId, cdgimnasio);

            // This path only reads; a history has to exist already, because only
            // getDataAppointment creates one through createClinicHistory.
            if (clinicHistory == null)
            {
                throw new Exception("No se encontró historia clinica para el cliente");
            }


            ClinicHistoryFileBll clinicHistoryFileBll = new ClinicHistoryFileBll();
            List<eGenericEntity> files = new List<eGenericEntity>();
            files = clinicHistoryFileBll.getByClinicHistory(clinicHistory.clinicalHistoryID);
            return files;

        }

        /// <summary>
        /// Resolves the patient from "type" and either "idAppointment" or "idClient", requires an
        /// existing clinic history, then saves the whole list against that history's ID in one
        /// business call.
        /// </summary>
        private static void saveClinicHistoryFile(List<eGenericEntity> list, int cdgimnasio)
        {
            String clientId = "";
            Int32? appointmentId = null;
            Int32 type = 0;

            try
            {
                type = Convert.ToInt32(HttpContext.Current.Request.QueryString["type"].ToString());
            }
            catch
            {
                throw new Exception("No se encontro tipo de cita");
            }

            if (type == 1)
            {
                try
                {
                    appointmentId = Convert.ToInt32(HttpContext.Current.Request.QueryString["idAppointment"].ToString());
                }
                catch
                {
                    throw new Exception("identificador de cita invalido");
                }

                tblCitas dataAppointment = getMedicalAppointment(Convert.ToInt32(appointmentId), cdgimnasio);
                appointmentId = dataAppointment.intPkCita;
                clientId = dataAppointment.strIdentificacionPaciente;


            }
            else if (type == 2)
            {
                clientId = HttpContext.Current.Request.QueryString["idClient"].ToString();
                appointmentId = null;
            }


            eClinicHistory clinicHistory = new eClinicHistory();
            ClinicHistoryBll clinicHistoryBll = new ClinicHistoryBll();
            clinicHistory = clinicHistoryBll.getClinicHistoryByClient(clientId, cdgimnasio);

            if (clinicHistory == null)
            {
                throw new Exception("No se encontró historia clinica pa el cliente");
            }


            ClinicHistoryFileBll clinicHistoryFileBll = new ClinicHistoryFileBll();

            // The history ID is the only link passed to the file business class, so the same files
            // stay attached whichever appointment the visit came from.
            clinicHistoryFileBll.saveClinicHistoryFile(list, clinicHistory.clinicalHistoryID);

        }

        /// <summary>
        /// The order is fixed: the consultation header is saved first because the detail rows need
        /// its generated medicalConsultationID. Then, only for appointment visits being closed, the
        /// appointment is closed and lock days applied. Perform fields are saved last. The method
        /// returns true on every path, and failures surface only as exceptions.
        /// </summary>
        private static Boolean saveConsultationDoctor(eMedicalModuleDoctor m, int cdgimnasio, string professionalID, string professionalName, int branchID, bool closeFile, int especialityid, String especiality, ePerformFieldsToSave performFields)
        {
            eMedicalConsultation consultation = saveMedicalConsultation(cdgimnasio,
                professionalID, branchID, m.companionName, m.companionTel, m.companionRelationship, closeFile, especialityid, especiality, m.CashingsHealthCareId);
            // Copies the header's ID into the detail model before the detail insert, which links
            // the detail rows to this consultation.
            m.medicalConsultationID = consultation.medicalConsultationID;
            saveMedicalConsultationDetailDoctor(m, professionalName, consultation.clientID, cdgimnasio);
            // Runs only when the visit came from an appointment and the professional closes the
            // file. Direct visits (type 2) store a null appointmentID and skip both steps.
            if (consultation.appointmentID != null & closeFile == true)
            {
                closeAppointment(Convert.ToInt32(consultation.appointmentID));
                // moduleID holds the specialty id set in saveMedicalConsultation, so the lock is
                // recorded per specialty. Example: nextAppointmentDays 15 with day-based locking
                // gives a lock ending 15 days from now.
                dayLockAppointment(Convert.ToInt32(consultation.appointmentID), m.nextAppointmentDays, consultation.moduleID, consultation.clientID, cdgimnasio);
            }

            PerformFieldBLL performFieldbll = new PerformFieldBLL();
            // Perform fields are saved for the client on every save, with closeFile passed
            // through, whether or not an appointment was involved.
            performFieldbll.savePerformFieldsDetail(performFields, cdgimnasio, consultation.clientID, closeFile);

            return true;
        }

        /// <summary>
        /// Marks the appointment closed through CitasBll; called only after the consultation and
        /// its detail have been saved.
        /// </summary>
        private static void closeAppointment(int appointmentID)
        {
            CitasBll appointmentBll = new CitasBll();
            appointmentBll.closeAppointment(appointmentID);
        }

        /// <summary>
        /// Decides whether to lock the client from booking and for how many days. Without
        /// configuration, or with lockUserByAttendedAppointment null, no lock is written. With both
        /// setDaysLockByAttendedAppointment and lockUserByAttendedAppointment true, the configured
        /// numberLockDaysAttendedAppointment is used. With only the lock flag true, the days come
        /// from nextAppointmentDays. Example: fixed days off, lock on, next days 20 gives 20; fixed
        /// days on and configured 30 gives 30 whatever next days says.
        /// </summary>
        private static Boolean dayLockAppointment(int intPkCita, int? nextAppointmentDays, int especialidad, string clientID, int cdgimnasio)
        {
            ClientesBll cliBll = new ClientesBll(cdgimnasio);
            gim_clientes cli = new gim_clientes();
            cli = cliBll.GetClienteByIdentificacion(clientID.Trim(), cdgimnasio);
            // The client lookup comes before the configuration read, so an unknown client throws
            // even when the gym has locking turned off.
            if (cli == null) throw new Exception("No se encontro registros del cliente.");

            ConfiguracionBll confibll = new ConfiguracionBll(cdgimnasio);
            tblConfiguracion confi = new tblConfiguracion();

            Boolean bitAplicaReglasBloqueo = false;
            int dias = 0;
            int? nextAppDays = nextAppointmentDays;

            confi = confibll.GetConfiguration(cdgimnasio);
            // A null next-appointment value becomes 0, so the later cast to int cannot fail and
            // the lock then ends today.
            if (nextAppDays == null) nextAppDays = 0;

            if (confi != null && confi.lockUserByAttendedAppointment != null)
            {
                bitAplicaReglasBloqueo = (Boolean)confi.lockUserByAttendedAppointment;

                if (confi.setDaysLockByAttendedAppointment != null && confi.setDaysLockByAttendedAppointment == true && confi.lockUserByAttendedAppointment == true)
                {
                    // The lock applies only when a day count is configured. If it is null,
                    // Convert.ToInt32 of null gives 0, but the lock is already off.
                    bitAplicaReglasBloqueo = confi.numberLockDaysAttendedAppointment != null;
                    dias = Convert.ToInt32(confi.numberLockDaysAttendedAppointment);
                }
                else if (confi.lockUserByAttendedAppointment != null && confi.lockUserByAttendedAppointment == true)
                {
                    bitAplicaReglasBloqueo = true;
                    dias = (int)nextAppDays;
                }
                else
                {
                    // Reached when the lock flag is present but false, which leaves locking off.
                    bitAplicaReglasBloqueo = false;
                }
            }

            // The lock record is active, uses fixed days, starts now and ends dias days later. It
            // is tied to the appointment id and specialty, and the client is marked
            // lockedByNotAttendance in the same update.
            if (bitAplicaReglasBloqueo == true)
            {
                gim_bloqueo_citas bloqueo = new gim_bloqueo_citas();
                bloqueo.bitbloqueardiasdef = true;
                bloqueo.cdgimnasio = cdgimnasio;
                bloqueo.dias_bloqueo = dias;
                bloqueo.especialidad = especialidad;
                bloqueo.estado = true;
                bloqueo.fecha = DateTime.Now;
                bloqueo.fecha_bloqueo = DateTime.Now.AddDays(dias);
                bloqueo.identidicacion = clientID;
                bloqueo.idcita = intPkCita;

                cli.lockedByNotAttendance = bitAplicaReglasBloqueo;

                // The method returns true whether or not the update succeeds and whether or not a
                // lock was applied.
                if (cliBll.UpdateLockAttendedAppointment(bloqueo, cli))
                {
                    return true;
                }
            }
            return true;
        }

        /// <summary>
        /// Same order as saveConsultationDoctor: header, physiotherapist detail, optional close and
        /// lock for appointment visits, then perform fields; the result is always true.
        /// </summary>
        private static Boolean saveConsultationPhysiotherapist(eMedicalModulePhysiotherapist m, int cdgimnasio, string professionalID, string professionalName, int branchID, bool closeFile, int especialityid, String especiality, ePerformFieldsToSave performFields)
        {
            eMedicalConsultation consultation = saveMedicalConsultation(cdgimnasio,
                professionalID, branchID, m.companionName, m.companionTel, m.companionRelationship, closeFile, especialityid, especiality, m.CashingsHealthCareId);
            m.medicalConsultationID = consultation.medicalConsultationID;
            saveMedicalConsultationDetailPhysiotherapist(m, professionalName, consultation.clientID, cdgimnasio);
            if (consultation.appointmentID != null & closeFile == true)
            {
                closeAppointment(Convert.ToInt32(consultation.appointmentID));
                dayLockAppointment(Convert.ToInt32(consultation.appointmentID), m.nextAppointmentDays, consultation.moduleID, consultation.clientID, cdgimnasio);
            }


            PerformFieldBLL performFieldbll = new PerformFieldBLL();
            performFieldbll.savePerformFieldsDetail(performFields, cdgimnasio, consultation.clientID, closeFile);

            return true;
        }

        /// <summary>
        /// Same order as saveConsultationDoctor with the evaluator detail; nextAppointmentDays from
        /// the evaluator model feeds the lock calculation.
        /// </summary>
        private static Boolean saveConsultationEvaluator(eMedicalModuleEvaluator m, int cdgimnasio, string professionalID, string professionalName, int branchID, bool closeFile, int especialityid, String especiality, ePerformFieldsToSave performFields)
        {
            eMedicalConsultation consultation = saveMedicalConsultation(cdgimnasio,
                professionalID, branchID, m.companionName, m.companionTel, m.companionRelationship, closeFile, especialityid, especiality, m.CashingsHealthCareId);
            m.medicalConsultationID = consultation.medicalConsultationID;
            saveMedicalConsultationDetailEvaluator(m, professionalName, consultation.clientID, cdgimnasio);
            if (consultation.appointmentID != null & closeFile == true)
            {
                closeAppointment(Convert.ToInt32(consultation.appointmentID));
                dayLockAppointment(Convert.ToInt32(consultation.appointmentID), m.nextAppointmentDays, consultation.moduleID, consultation.clientID, cdgimnasio);
            }


            PerformFieldBLL performFieldbll = new PerformFieldBLL();
            performFieldbll.savePerformFieldsDetail(performFields, cdgimnasio, consultation.clientID, closeFile);

            return true;
        }

        /// <summary>
        /// Same order as saveConsultationDoctor with the nutritionist detail; the result is always
        /// true, and failures arrive as exceptions.
        /// </summary>
        private static Boolean saveConsultationNutritionist(eMedicalModuleNutritionist m, int cdgimnasio, string professionalID, string professionalName, int branchID, bool closeFile, int especialityid, String especiality, ePerformFieldsToSave performFields)
        {
            eMedicalConsultation consultation = saveMedicalConsultation(cdgimnasio,
                professionalID, branchID, m.companionName, m.companionTel, m.companionRelationship, closeFile, especialityid, especiality, m.CashingsHealthCareId);
            m.medicalConsultationID = consultation.medicalConsultationID;
            saveMedicalConsultationDetailNutritionist(m, professionalName, consultation.clientID, cdgimnasio);
            if (consultation.appointmentID != null & closeFile == true)
            {
                closeAppointment(Convert.ToInt32(consultation.appointmentID));
                dayLockAppointment(Convert.ToInt32(consultation.appointmentID), m.nextAppointmentDays, consultation.moduleID, consultation.clientID, cdgimnasio);
            }

            PerformFieldBLL performFieldbll = new PerformFieldBLL();
            performFieldbll.savePerformFieldsDetail(performFields, cdgimnasio, consultation.clientID, closeFile);

            return true;
        }

        /// <summary>
        /// Builds and upserts the consultation header. It resolves the patient from the query
        /// string as the file methods do and requires an existing clinic history. It fills the
        /// header from session data and form companion data. The record is inserted or updated
        /// depending on whether one already exists for the same clinic history and appointment
        /// number.
        /// </summary>
        private static eMedicalConsultation saveMedicalConsultation(int cdgimnasio, string professionalID, int branchID, string companionName, string companionTel, string companionRelationship, bool closeFile, int especialityid, String especiality, int CashingsHealthCareId)
        {
            String clientId = "";
            Int32? appointmentId = null;
            Int32 type = 0;

            try
            {
                type = Convert.ToInt32(HttpContext.Current.Request.QueryString["type"].ToString());
            }
            catch
            {
                throw new Exception("No se encontro tipo de cita");
            }

            if (type == 1)
            {
                try
                {
                    appointmentId = Convert.ToInt32(HttpContext.Current.Request.QueryString["idAppointment"].ToString());
                }
                catch
                {
                    throw new Exception("identificador de cita invalido");
                }

                // For appointment visits, the stored appointment supplies both the appointment key
                // and the patient, so the patient cannot be chosen through the query string on
                // this path.
                tblCitas dataAppointment = getMedicalAppointment(Convert.ToInt32(appointmentId), cdgimnasio);
                appointmentId = dataAppointment.intPkCita;
                clientId = dataAppointment.strIdentificacionPaciente;


            }
            else if (type == 2)
            {
                clientId = HttpContext.Current.Request.QueryString["idClient"].ToString();
                appointmentId = null;
            }


            eClinicHistory clinicHistory = new eClinicHistory();
            ClinicHistoryBll clinicHistoryBll = new ClinicHistoryBll();
            clinicHistory = clinicHistoryBll.getClinicHistoryByClient(clientId, cdgimnasio);

            if (clinicHistory == null)
            {
                throw new Exception("No se encontró historia clinica para el cliente");
            }


            MedicalConsultationBll consultationBll = new MedicalConsultationBll();
            eMedicalConsultation medicalConsultation = new eMedicalConsultation();
            medicalConsultation.appointmentID = appointmentId;
            medicalConsultation.clinicHistoryID = clinicHistory.clinicalHistoryID;
            medicalConsultation.moduleID = especialityid;
            medicalConsultation.professionalID = professionalID;
            medicalConsultation.clientID = clientId;
            // The appointment number also serves as the upsert key together with clinicHistoryID.
            // While getNumberAppointment returns the same number, repeated saves of an open file
            // update one record instead of inserting new ones.
            medicalConsultation.numberAppointment = getNumberAppointment(especialityid, clientId, cdgimnasio);
            medicalConsultation.branchID = branchID;
            medicalConsultation.companionName = companionName;
            medicalConsultation.companionTel = companionTel;
            medicalConsultation.companionRelationship = companionRelationship;
            // The record stays in edit mode while the file is kept open; closing the file
            // (closeFile true) turns edit mode off.
            medicalConsultation.bitEditMode = closeFile == true ? false : true;

            // Zero means no health-care cashing was chosen, and cdplusu then keeps its default.
            // Any other value links the consultation to that cashing.
            if (CashingsHealthCareId != 0)
            {
                medicalConsultation.cdplusu = CashingsHealthCareId;
            }

            // Example: for history 10 and number 3, no existing row means insert; a second save
            // with number 3 finds the row and updates it with the gym code passed along.
            MedicalConsultation cm = consultationBll.getConsultationUnique(medicalConsultation.clinicHistoryID, medicalConsultation.numberAppointment);
            if (cm == null)
            {
                medicalConsultation = consultationBll.insertMedicalConsultation(medicalConsultation);
            }
            else
            {
                medicalConsultation = consultationBll.updateMedicalConsultation(medicalConsultation, cdgimnasio);
            }

            return medicalConsultation;
        }

        /// <summary>
        /// Inserts the doctor-specific detail rows; the model must already carry
        /// medicalConsultationID from the header save.
        /// </summary>
        private static void saveMedicalConsultationDetailDoctor(eMedicalModuleDoctor m, string professionalName, string clientID, int cdgimnasio)
        {
            MedicalConsultationDetailDoctorBll bll = new MedicalConsultationDetailDoctorBll();
            bll.insertMedicalConsultationDetail(m, professionalName, clientID, cdgimnasio);
        }

        /// <summary>
        /// Inserts the physiotherapist detail rows linked through the model's
        /// medicalConsultationID.
        /// </summary>
        private static void saveMedicalConsultationDetailPhysiotherapist(eMedicalModulePhysiotherapist m, string professionalName, string clientID, int cdgimnasio)
        {
            MedicalConsultationDetailPhysiotherapistBll bll = new MedicalConsultationDetailPhysiotherapistBll();
            bll.insertMedicalConsultationDetail(m, professionalName, clientID, cdgimnasio);
        }

        /// <summary>
        /// Inserts the evaluator detail rows linked through the model's medicalConsultationID.
        /// </summary>
        private static void saveMedicalConsultationDetailEvaluator(eMedicalModuleEvaluator m, string professionalName, string clientID, int cdgimnasio)
        {
            MedicalConsultationDetailEvaluatorBll bll = new MedicalConsultationDetailEvaluatorBll();
            bll.insertMedicalConsultationDetail(m, professionalName, clientID, cdgimnasio);
        }

        /// <summary>
        /// Inserts the nutritionist detail rows linked through the model's medicalConsultationID.
        /// </summary>
        private static void saveMedicalConsultationDetailNutritionist(eMedicalModuleNutritionist m, string professionalName, string clientID, int cdgimnasio)
        {
            MedicalConsultationDetailNutritionistBll bll = new MedicalConsultationDetailNutritionistBll();
            bll.insertMedicalConsultationDetail(m, professionalName, clientID, cdgimnasio);
        }

        /// <summary>
        /// Returns the single reference entity that AnthropometryBll gives for the age and sex
        /// pair.
        /// </summary>
        private static eGenericEntity getAnthropometryByAgeAndSex(int age, int sex)
        {
            AnthropometryBll bll = new AnthropometryBll();
            eGenericEntity anthropometry = new eGenericEntity();

            anthropometry = bll.getAnthropometry(age, sex);

            return anthropometry;
        }

        /// <summary>
        /// Loads the gym's personal-history catalog; the empty list created first is replaced by
        /// the business result.
        /// </summary>
        private static List<eGenericEntity> getPersonalHistoryMaster(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            AntecedentePersonalBll bll = new AntecedentePersonalBll();
            list = bll.getPersonalHistory(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Loads the gym's family-background catalog.
        /// </summary>
        private static List<eGenericEntity> getFamilyBackgroundMaster(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            AntecedenteFamiliarBll bll = new AntecedenteFamiliarBll();
            list = bll.getFamilyBackground(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Loads the gym's sports-background catalog.
        /// </summary>
        private static List<eGenericEntity> getSportsBackgroundMaster(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            AntecedenteDeportivoBll bll = new AntecedenteDeportivoBll();
            list = bll.getSportsBackground(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Loads the gym's occupational-history catalog.
        /// </summary>
        private static List<eGenericEntity> getOccupationalHistoryMaster(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            AntecedenteOcupacionalBll bll = new AntecedenteOcupacionalBll();
            list = bll.getOccupationalHistory(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Objective search by name within the gym.
        /// </summary>
        private static List<eGenericEntity> getObjetivesMaster(String filter, int cdgimnasio)
        {
            ObjetivosBll objetivosBll = new ObjetivosBll();
            List<eGenericEntity> list = new List<eGenericEntity>();
            list = objetivosBll.getListObjetivesByName(filter, cdgimnasio);
            return list;
        }

        /// <summary>
        /// Medicine search by name only; cdgimnasio is a parameter here but is not passed to
        /// getMedicineByName.
        /// </summary>
        private static List<eGenericEntity> getMedicineMaster(String filter, int cdgimnasio)
        {
            MedicineBll bll = new MedicineBll();
            List<eGenericEntity> list = new List<eGenericEntity>();
            list = bll.getMedicineByName(filter);
            return list;
        }

        /// <summary>
        /// Supplement catalog without gym scoping.
        /// </summary>
        private static List<eGenericEntity> getNutritionalSupplementsMaster()
        {
            List<eGenericEntity> list = new List<eGenericEntity>();
            NutritionalSupplementBll bll = new NutritionalSupplementBll();
            list = bll.getNutritionalSupplement();
            return list;
        }

        /// <summary>
        /// Feeding-schedule catalog without gym scoping.
        /// </summary>
        private static List<eGenericEntity> getFeedingSchedulesMaster()
        {
            List<eGenericEntity> list = new List<eGenericEntity>();
            FeedingScheduleBll bll = new FeedingScheduleBll();
            list = bll.getFeedingSchedule();
            return list;
        }

        /// <summary>
        /// Get-or-create: when no history exists for the client in this gym, it inserts one with
        /// the creating user and throws "Error al crear historia clinica" if the insert reports
        /// failure. The history is read again afterwards in both cases, so the returned object
        /// carries the ID that storage assigned.
        /// </summary>
        private static eClinicHistory createClinicHistory(String clientID, String creationUser, int cdgimnasio)
        {
            eClinicHistory clinicHistory = new eClinicHistory();
            ClinicHistoryBll clinicHistoryBll = new ClinicHistoryBll();

            clinicHistory = clinicHistoryBll.getClinicHistoryByClient(clientID, cdgimnasio);
            if (clinicHistory == null)
            {
                clinicHistory = new eClinicHistory();
                clinicHistory.cdgimnasio = cdgimnasio;
                clinicHistory.clientID = clientID;
                clinicHistory.creationUser = creationUser;
                if (clinicHistoryBll.insertClinicHistory(clinicHistory))
                {

                }
                else
                {
                    throw new Exception("Error al crear historia clinica");
                }
            }
            // This re-read is what gives a newly inserted history its clinicalHistoryID; the
            // object built for the insert has no ID yet.
            clinicHistory = clinicHistoryBll.getClinicHistoryByClient(clientID, cdgimnasio);

            return clinicHistory;
        }

        /// <summary>
        /// Builds the visit summary for one of two sources. Type 1 uses the stored appointment's
        /// date and start time; type 2 uses the current time with appointment id 0. Both compute
        /// the appointment number, patient data, form catalogs and new-visit flag. They then ensure
        /// a clinic history, copy its ID into the patient, and only then store the patient in
        /// session.
        /// </summary>
        private static eAppointment getDataAppointment(ObjSession session_Emp, int typeMedicalConsultation, int cdgimnasio, int especialityid, string especiality)
        {
            Funciones funciones = new Funciones();

            eClinicHistory clinicHistory = new eClinicHistory();

            Int32 idAppointment = 0;

            String idClient = "";

            if (typeMedicalConsultation == 1)
            {
                try
                {
                    idAppointment = Convert.ToInt32(HttpContext.Current.Request.QueryString["idAppointment"].ToString());
                }
                catch
                {
                    throw new Exception("identificador de cita invalido");
                }

                // Throws when the appointment does not exist or is not available, before any other
                // lookups run.
                tblCitas dataAppointment = getMedicalAppointment(idAppointment, cdgimnasio);

                eAppointment appointment = new eAppointment()
                {
                    idAppointment = dataAppointment.intPkCita,
                    type = 1,
                    dateAppointment = funciones.getDateTimeyyyyMMdd(dataAppointment.datFechaCita.Date, "/") + " " + funciones.getTimeSpanHHMM(dataAppointment.timHoraInicialCita),
                    professionalName = (session_Emp.NombreUsuario == null ? "" : session_Emp.NombreUsuario) + " " + (session_Emp.ApellidoUsuario == null ? "" : session_Emp.ApellidoUsuario),
                    specialty = especiality,
                    specialtyID = especialityid,
                    numberAppointment = getNumberAppointment(especialityid, dataAppointment.strIdentificacionPaciente, cdgimnasio),
                    patient = getPatientAppointment(dataAppointment.strIdentificacionPaciente, cdgimnasio),
                    generalData = getGeneralDataAppointment(cdgimnasio),
                    isNewAppointment = isNewAppointment(especialityid, dataAppointment.strIdentificacionPaciente, cdgimnasio),
                };

                // The history is created here when missing, so later saves, which require an
                // existing history, work for first-time patients.
                clinicHistory = createClinicHistory(dataAppointment.strIdentificacionPaciente, session_Emp.NombreUsuario, cdgimnasio);

                if (clinicHistory == null)
                {
                    throw new Exception("No se encontro historia clinica para este cliente");
                }
                // The patient object needs the history ID because the form passes it back in later
                // calls.
                appointment.patient.clinicalHistoryID = clinicHistory.clinicalHistoryID;

                // Session state changes only after every lookup has succeeded, so a failure
                // earlier leaves the previous patient in session.
                patientID = dataAppointment.strIdentificacionPaciente;

                return appointment;

            }
            else if (typeMedicalConsultation == 2)
            {
                // A missing "idClient" key throws from ToString here without a friendlier message.
                idClient = HttpContext.Current.Request.QueryString["idClient"].ToString();

                eAppointment appointment = new eAppointment()
                {
                    idAppointment = 0,
                    type = 2,
                    dateAppointment = funciones.getDateTimeyyyyMMdd(System.DateTime.Now.Date, "/") + " " + funciones.getTimeSpanHHMM(System.DateTime.Now.TimeOfDay),
                    professionalName = (session_Emp.NombreUsuario == null ? "" : session_Emp.NombreUsuario) + " " + (session_Emp.ApellidoUsuario == null ? "" : session_Emp.ApellidoUsuario),
                    specialty = especiality,
                    specialtyID = especialityid,
                    numberAppointment = getNumberAppointment(especialityid, idClient, cdgimnasio),
                    patient = getPatientAppointment(idClient, cdgimnasio),
                    generalData = getGeneralDataAppointment(cdgimnasio),
                    isNewAppointment = isNewAppointment(especialityid, idClient, cdgimnasio),
                };

                clinicHistory = createClinicHistory(idClient, session_Emp.NombreUsuario, cdgimnasio);

                if (clinicHistory == null)
                {
                    throw new Exception("No se encontro historia clinica para este cliente");
                }
                appointment.patient.clinicalHistoryID = clinicHistory.clinicalHistoryID;

                // The direct-client path stores the query-string client as the session patient for
                // later content queries.
                patientID = idClient;

                return appointment;
            }

            else
            {
                // Any type other than 1 or 2 ends here, after the public method has already
                // accepted it as an integer.
                throw new Exception("tipo de cita invalido");
            }
        }

        /// <summary>
        /// Passes gym, specialty and client to getByGymAndModule with null for the second and fifth
        /// arguments; the employee identification is not used in that call.
        /// </summary>
        private static List<eContentClinicHistory> getContentClinicHistory(int cdgimnasio, String employedID, String clientID, int especialityid)
        {
            SectionMedicalModuleBll sectionMedicalModuleBll = new SectionMedicalModuleBll();
            List<eContentClinicHistory> list = new List<eContentClinicHistory>();
            list = sectionMedicalModuleBll.getByGymAndModule(cdgimnasio, null, especialityid, clientID, null);

            return list;
        }

        /// <summary>
        /// The number comes from MedicalConsultationBll for the specialty, gym and client; the 0
        /// set first is always replaced.
        /// </summary>
        private static int getNumberAppointment(int idSpeciality, String clientID, int cdgimnasio)
        {
            MedicalConsultationBll consultationBll = new MedicalConsultationBll();

            int numberAppointment = 0;
            numberAppointment = consultationBll.getNumberAppointment(idSpeciality, cdgimnasio, clientID);

            return numberAppointment;
        }

        /// <summary>
        /// Looks up the medical module linked to the employee and returns its name, throwing when
        /// the employee has none.
        /// </summary>
        private static string getSpeciality(String employedID, int cdgimnasio)
        {
            ModuleMedicalModuleBll moduleBll = new ModuleMedicalModuleBll();
            ModuleMedicalModule module = new ModuleMedicalModule();
            module = moduleBll.getByEmployed(employedID, cdgimnasio);

            if (module == null)
            {
                throw new Exception("El empledo no tiene asociada una especialidad");
            }

            return module.Name;
        }

        /// <summary>
        /// Same lookup as getSpeciality but returns the module's ModuleID.
        /// </summary>
        private static int getSpecialityID(String employedID, int cdgimnasio)
        {
            ModuleMedicalModuleBll moduleBll = new ModuleMedicalModuleBll();
            ModuleMedicalModule module = new ModuleMedicalModule();
            module = moduleBll.getByEmployed(employedID, cdgimnasio);

            if (module == null)
            {
                throw new Exception("El empledo no tiene asociada una especialidad");
            }

            return module.ModuleID;
        }

        /// <summary>
        /// Turns the stored client record into the all-string ePatient the form uses. Nullable text
        /// fields become empty strings, and nullable numeric codes become their integer text; for
        /// example, cli_sexo 2 gives "2". It also adds the image URL, the current plan and its
        /// expiry, and the name of the employee on the client's latest routine.
        /// </summary>
        private static ePatient getPatientAppointment(String idClient, int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            ePatient patient = new ePatient();

            ClientesBll clientesBll = new ClientesBll();
            gim_clientes cli = new gim_clientes();

            RutinasClientesBll rutinasClientesBll = new RutinasClientesBll();

            cli = clientesBll.GetClienteByIdentificacion(idClient, cdgimnasio);

            // The routine with the largest intPKRutina wins; for keys 4, 9 and 7 it picks 9.
            RutinasClientesBll.ResultadoRutinasClientes rutina = rutinasClientesBll.ConsultarRutinasClienteEspecifico(cli.cli_identifi.ToString(), cdgimnasio).OrderByDescending(p => p.rutina.intPKRutina).FirstOrDefault();

            // A routine with no employee shows "No registra."; otherwise first name and both
            // surnames are joined with spaces.
            String empleado = (rutina.empleado == null) ? "No registra." : rutina.empleado.emp_nombre + " " + rutina.empleado.emp_primer_apellido + " " + rutina.empleado.emp_segundo_apellido;

            if (cli == null)
            {
                throw new Exception("No existe cliente para esta cita");
            }

            patient.addressClient = cli.cli_direccio == null ? "" : cli.cli_direccio.ToString();
            patient.affiliationTypeClient = cli.cli_tipoAfiliacion == null ? "" : cli.cli_tipoAfiliacion.ToString();
            patient.birthDateClient = cli.cli_fecha_nacimien == null ? "" : funciones.getDateTimeyyyyMMdd(Convert.ToDateTime(cli.cli_fecha_nacimien), "/");
            patient.cellPhoneClient = cli.cli_celular == null ? "" : cli.cli_celular.ToString();
            patient.relationshipContactClient = cli.cli_Parentesco;
            patient.conveyanceClient = cli.cli_intmediotransp == null ? "" : Convert.ToInt32(cli.cli_intmediotransp).ToString();
            patient.epsClient = cli.cli_intepsc == null ? "" : Convert.ToInt32(cli.cli_intepsc).ToString();
            patient.genderClient = cli.cli_sexo == null ? "" : Convert.ToInt32(cli.cli_sexo).ToString();
            patient.idClient = cli.cli_identifi.ToString();
            // Both surnames are joined into one string. updateClient later writes that combined
            // string into cli_primer_apellido and clears the second surname, so after a save both
            // surnames live in the first field.
            patient.lastNameClient = (cli.cli_primer_apellido == null ? "" : cli.cli_primer_apellido.ToString()) + " " + (cli.cli_segundo_apellido == null ? "" : cli.cli_segundo_apellido.ToString());
            patient.mailClient = cli.cli_mail == null ? "" : cli.cli_mail.ToString();
            // cli_nombres and cli_identifi are converted without a null fallback, unlike the
            // optional fields.
            patient.nameClient = cli.cli_nombres.ToString();
            patient.nameContactClient = cli.cli_nombre_Allamar == null ? "" : cli.cli_nombre_Allamar.ToString();
            patient.neighborhoodClient = cli.cli_barrio == null ? "" : Convert.ToInt32(cli.cli_barrio).ToString();
            patient.numberChildrenClient = cli.cli_numero_hijos == null ? "" : Convert.ToInt32(cli.cli_numero_hijos).ToString();
            patient.officePhoneClient = cli.cli_telefono_oficina == null ? "" : cli.cli_telefono_oficina.ToString();
            patient.phoneClient = cli.cli_telefono == null ? "" : cli.cli_telefono.ToString();
            patient.phoneContactClient = cli.cli_telefono_emergencia == null ? "" : cli.cli_telefono_emergencia.ToString();
            patient.prepaidHealthClient = cli.cli_intentmedicinaprepa == null ? "" : Convert.ToInt32(cli.cli_intentmedicinaprepa).ToString();
            patient.professionClient = cli.cli_profesion == null ? "" : Convert.ToInt32(cli.cli_profesion).ToString();
            patient.referenceClient = cli.cli_cod_como_supo == null ? "" : Convert.ToInt32(cli.cli_cod_como_supo).ToString();
            patient.rhClient = cli.cli_rh == null ? "" : cli.cli_rh.ToString();
            patient.stratumClient = cli.cli_intestrato == null ? "" : Convert.ToInt32(cli.cli_intestrato).ToString();
            patient.typeID = cli.cli_tipo_identifi == null ? "" : Convert.ToInt32(cli.cli_tipo_identifi).ToString();
            patient.universityClient = cli.cli_universidad == null ? "" : cli.cli_universidad;
            patient.image = funciones.getUrlImageClient(cli.cli_identifi, cdgimnasio);

            ePlanClient ePlanClient = new ePlanClient();
            // getPlanClient never returns null; it substitutes a blank plan, so the two lines
            // after it only need to handle null members.
            ePlanClient = getPlanClient(cli.cli_identifi, cdgimnasio);
            patient.planClient = ePlanClient.planName == null ? "" : ePlanClient.planName.ToString();
            patient.dateExpiredPlan = ePlanClient.dateExpired == null ? "" : ePlanClient.dateExpired.ToString();
            patient.asignRoutine = empleado;

            return patient;
        }

        /// <summary>
        /// Returns the client's latest plan that has not been warned. When there is none, it
        /// returns a blank plan with empty name and expiry, so callers never see null.
        /// </summary>
        private static ePlanClient getPlanClient(String clientId, int cdgimnasio)
        {
            PlanesUsuarioBll plan = new PlanesUsuarioBll();
            ePlanClient ePlanClient = new ePlanClient();
            ePlanClient = plan.getLastPlanClientNotWarned(clientId, cdgimnasio);

            if (ePlanClient == null)
            {
                ePlanClient = new ePlanClient();
                ePlanClient.dateExpired = "";
                ePlanClient.planName = "";
            }

            return ePlanClient;
        }

        /// <summary>
        /// Gathers the nine catalogs the demographic form needs, each from its own business class
        /// and each scoped to the gym.
        /// </summary>
        private static eGeneralDataAppointment getGeneralDataAppointment(int cdgimnasio)
        {
            eGeneralDataAppointment generalDataAppointment = new eGeneralDataAppointment();

            generalDataAppointment.conveyance = getConveyance(cdgimnasio);
            generalDataAppointment.gender = getGender(cdgimnasio);
            generalDataAppointment.neighborhood = getNeighborhood(cdgimnasio);
            generalDataAppointment.prepaidHealth = getPrepaidHealth(cdgimnasio);
            generalDataAppointment.profession = getprofession(cdgimnasio);
            generalDataAppointment.reference = getReference(cdgimnasio);
            generalDataAppointment.stratum = getstratum(cdgimnasio);
            generalDataAppointment.typeID = getTypeID(cdgimnasio);
            generalDataAppointment.eps = getEps(cdgimnasio);


            return generalDataAppointment;
        }

        /// <summary>
        /// EPS catalog for the gym; the gym code goes to both the constructor and the query.
        /// </summary>
        private static List<eGenericEntity> getEps(int cdgimnasio)
        {
            EPSBll epsBll = new EPSBll(cdgimnasio);
            List<eGenericEntity> list = new List<eGenericEntity>();

            list = epsBll.getEps(cdgimnasio);
            return list;
        }

        /// <summary>
        /// Identification-type catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getTypeID(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            TipoIdentificacionBll bll = new TipoIdentificacionBll();
            list = bll.getTypeID(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Stratum catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getstratum(int cdgimnasio)
        {

            List<eGenericEntity> list = new List<eGenericEntity>();
            EstratosBll estratosBll = new EstratosBll();
            list = estratosBll.getStratum(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Catalog of how the client heard of the gym.
        /// </summary>
        private static List<eGenericEntity> getReference(int cdgimnasio)
        {
            ComoSupoBll comoSupoBll = new ComoSupoBll();
            List<eGenericEntity> list = new List<eGenericEntity>();
            list = comoSupoBll.getReference(cdgimnasio);
            return list;
        }

        /// <summary>
        /// Profession catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getprofession(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            ProfesionesBll profesionesBll = new ProfesionesBll();
            list = profesionesBll.getProfession(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Prepaid-health catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getPrepaidHealth(int cdgimnasio)
        {
            MedicinaPrepagadaBll medicinaPrepagadaBll = new MedicinaPrepagadaBll();
            List<eGenericEntity> list = new List<eGenericEntity>();

            list = medicinaPrepagadaBll.getPrepaidHealth(cdgimnasio);
            return list;
        }

        /// <summary>
        /// Neighborhood catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getNeighborhood(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            BarriosBll barriosBll = new BarriosBll();
            list = barriosBll.getNeighborhood(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Sex catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getGender(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            SexosBll sexosBll = new SexosBll();
            list = sexosBll.getSex(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Transport-mode catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getConveyance(int cdgimnasio)
        {
            List<eGenericEntity> list = new List<eGenericEntity>();

            MedioTransporteBll medioTransporteBll = new MedioTransporteBll();
            list = medioTransporteBll.getConveyance(cdgimnasio);

            return list;
        }

        /// <summary>
        /// Central appointment lookup used by every type-1 path. A null result becomes one Spanish
        /// message saying the appointment does not exist or is not available to attend.
        /// </summary>
        private static tblCitas getMedicalAppointment(int idAppointment, int cdgimnasio)
        {
            tblCitas dataAppointment = new tblCitas();
            CitasBll citasBll = new CitasBll(cdgimnasio);
            dataAppointment = citasBll.getDataAppointmentById(idAppointment);
            if (dataAppointment == null)
            {
                throw new Exception("La cita no existe o no se encuentra disponible para ser atendida");
            }

            return dataAppointment;
        }

        /// <summary>
        /// Works out which client to update from the appointment or the "idClient" query value,
        /// overwriting any idClient the caller sent. It then validates the submitted data and
        /// merges it into the stored record. The merge rule for each field is that a null or empty
        /// submitted value keeps the stored value and a non-empty one replaces it, converted to the
        /// stored type. Example: an empty phone keeps the stored phone, and "5551234" replaces it.
        /// </summary>
        private static Boolean updateClient(ePatient patient, int cdgimnasio, Int32 typeMedicalConsultation)
        {
            Int32 idAppointment = 0;
            String idClient = "";
            if (typeMedicalConsultation == 1)
            {

                try
                {
                    idAppointment = Convert.ToInt32(HttpContext.Current.Request.QueryString["idAppointment"].ToString());
                }
                catch
                {
                    throw new Exception("identificador de cita invalido");
                }
                tblCitas appointment = getMedicalAppointment(idAppointment, cdgimnasio);
                idClient = appointment.strIdentificacionPaciente;
            }
            else if (typeMedicalConsultation == 2)
            {
                idClient = HttpContext.Current.Request.QueryString["idClient"].ToString();
            }
            else
            {
                throw new Exception("tipo de cita invalido");
            }


            // Setting idClient before validation means the email and identification checks run
            // against the client actually being updated.
            patient.idClient = idClient;
            // Validation may set optional fields it cannot parse to null, and the merge below then
            // keeps the stored value for them.
            patient = validateClient(patient, cdgimnasio);

            ClientesBll clientesBll = new ClientesBll(cdgimnasio);
            gim_clientes client = new gim_clientes();
            client = clientesBll.GetClienteByIdentificacionYGym(idClient, cdgimnasio);



            client.cli_nombres = (patient.nameClient == null ? "" : patient.nameClient.Trim()) == "" ? client.cli_nombres : patient.nameClient.Trim();
            // With an empty submitted surname, the stored surnames A and B are joined into "A B";
            // otherwise the submitted text is used. Either way the second surname is cleared on
            // the next line.
            client.cli_primer_apellido = (patient.lastNameClient == null ? "" : patient.lastNameClient.Trim()) == "" ? (client.cli_primer_apellido == null ? "" : client.cli_primer_apellido) + " " + (client.cli_segundo_apellido == null ? "" : client.cli_segundo_apellido) : patient.lastNameClient.Trim();
            client.cli_segundo_apellido = "";
            // validateClient has already required typeID to be numeric, so this converts the
            // submitted identification type.
            client.cli_tipo_identifi = Convert.ToInt32((patient.typeID == null ? "" : patient.typeID) == "" ? client.cli_tipo_identifi.ToString() : patient.typeID);
            client.cli_direccio = (patient.addressClient == null ? "" : patient.addressClient) == "" ? client.cli_direccio : patient.addressClient;
            client.cli_telefono = (patient.phoneClient == null ? "" : patient.phoneClient) == "" ? client.cli_telefono : patient.phoneClient;
            client.cli_telefono_oficina = (patient.officePhoneClient == null ? "" : patient.officePhoneClient) == "" ? client.cli_telefono_oficina : Convert.ToDouble(patient.officePhoneClient);
            client.cli_celular = (patient.cellPhoneClient == null ? "" : patient.cellPhoneClient) == "" ? client.cli_celular : patient.cellPhoneClient;
            client.cli_mail = (patient.mailClient == null ? "" : patient.mailClient) == "" ? client.cli_mail : patient.mailClient;
            client.cli_sexo = (patient.genderClient == null ? "" : patient.genderClient) == "" ? client.cli_sexo : Convert.ToInt32(patient.genderClient);
            client.cli_universidad = (patient.universityClient == null ? "" : patient.universityClient) == "" ? client.cli_universidad : patient.universityClient;
            client.cli_profesion = (patient.professionClient == null ? "" : patient.professionClient) == "" ? client.cli_profesion : Convert.ToInt32(patient.professionClient);
            client.cli_barrio = (patient.neighborhoodClient == null ? "" : patient.neighborhoodClient) == "" ? client.cli_barrio : Convert.ToInt32(patient.neighborhoodClient);
            client.cli_intestrato = (patient.stratumClient == null ? "" : patient.stratumClient) == "" ? client.cli_intestrato : Convert.ToInt32(patient.stratumClient);
            client.cli_cod_como_supo = (patient.referenceClient == null ? "" : patient.referenceClient) == "" ? client.cli_cod_como_supo : Convert.ToInt32(patient.referenceClient);
            client.cli_rh = (patient.rhClient == null ? "" : patient.rhClient) == "" ? client.cli_rh : patient.rhClient;
            client.cli_numero_hijos = (patient.numberChildrenClient == null ? "" : patient.numberChildrenClient) == "" ? client.cli_numero_hijos : Convert.ToInt32(patient.numberChildrenClient);
            client.cli_nombre_Allamar = (patient.nameContactClient == null ? "" : patient.nameContactClient) == "" ? client.cli_nombre_Allamar : patient.nameContactClient;
            client.cli_telefono_emergencia = (patient.phoneContactClient == null ? "" : patient.phoneContactClient) == "" ? client.cli_telefono_emergencia : patient.phoneContactClient;
            client.cli_Parentesco = (patient.relationshipContactClient == null ? "" : patient.relationshipContactClient) == "" ? client.cli_Parentesco : patient.relationshipContactClient;
            client.cli_intmediotransp = (patient.conveyanceClient == null ? "" : patient.conveyanceClient) == "" ? client.cli_intmediotransp : Convert.ToInt32(patient.conveyanceClient);
            client.cli_intentmedicinaprepa = (patient.prepaidHealthClient == null ? "" : patient.prepaidHealthClient) == "" ? client.cli_intentmedicinaprepa : Convert.ToInt32(patient.prepaidHealthClient);
            client.cli_intepsc = (patient.epsClient == null ? "" : patient.epsClient) == "" ? client.cli_intepsc : Convert.ToInt32(patient.epsClient);
            client.cli_tipoAfiliacion = (patient.affiliationTypeClient == null ? "" : patient.affiliationTypeClient) == "" ? client.cli_tipoAfiliacion : patient.affiliationTypeClient;
            // Birth date is parsed with Convert.ToDateTime, which follows the server's current
            // culture.
            client.cli_fecha_nacimien = (patient.birthDateClient == null ? "" : patient.birthDateClient.Trim()) == "" ? client.cli_fecha_nacimien : Convert.ToDateTime(patient.birthDateClient);


            // The result of UpdateCliente is returned unchanged to the page method and so to the
            // browser.
            return clientesBll.UpdateCliente(client);
        }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws, so the caller gets one
        /// message at a time. Identification type, first name, last name, email and gender are
        /// required. Phones may be empty, which clears them, but must be numeric when given.
        /// Catalog codes are cleared when not numeric and checked against the gym's catalog when
        /// numeric. Numeric fields that fail a loose check are cleared instead of rejected.
        /// </summary>
        private static ePatient validateClient(ePatient patient, int cdgimnasio)
        {

            Funciones funciones = new Funciones();

            // A non-numeric identification type fails with the same message as an unknown code.
            if (funciones.IsNumeric2(patient.typeID))
            {
                if (!funciones.ValidateTypeIdentificacion(Convert.ToInt32(patient.typeID), cdgimnasio)) throw new Exception("El tipo de identificación enviado no es valido.");
            }
            else
            {
                throw new Exception("El tipo de identificación enviado no es valido.");
            }

            // The return value of ValidateEquiIdentificacionRips is not checked here, so only an
            // exception from it stops the update.
            funciones.ValidateEquiIdentificacionRips(patient.idClient, Convert.ToInt32(patient.typeID), cdgimnasio);

            if (!funciones.ValidateNoEmpty(patient.nameClient))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }
            if (!funciones.SoloLetrasYNumerosYEspacio(patient.nameClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");
            }
            if (!funciones.ValidateNoEmpty(patient.lastNameClient))
            {
                throw new Exception("Por favor ingrese el apellido.");
            }

            if (!funciones.SoloLetrasYNumerosYEspacio(patient.lastNameClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
            }


            // An empty phone is turned into null, which the merge treats as keep the stored phone.
            if (!funciones.ValidateNoEmpty(patient.phoneClient))
            {
                patient.phoneClient = null;
            }
            else
            {
                if (!funciones.IsNumeric(patient.phoneClient))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
                }

            }

            if (!funciones.ValidateNoEmpty(patient.officePhoneClient))
            {
                patient.officePhoneClient = null;
            }
            else
            {
                if (!funciones.IsNumeric(patient.officePhoneClient))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono oficina.");
                }

            }

            if (!funciones.ValidateNoEmpty(patient.cellPhoneClient))
            {
                patient.cellPhoneClient = null;
            }
            else
            {
                if (!funciones.IsNumeric(patient.cellPhoneClient))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo celular.");
                }

            }

            // Email is required here, unlike the phone fields, and is validated with the client id
            // and gym passed alongside.
            if (!funciones.ValidateNoEmpty(patient.mailClient))
            {
                throw new Exception("Por favor ingrese el correo electrónico.");
            }

            if (!funciones.ValidateValidEmail(patient.mailClient, patient.idClient, cdgimnasio))
            {
                throw new Exception("Formato de correo electrónico inválido.");
            }

            // Gender is required: a non-numeric value is rejected rather than cleared.
            if (funciones.IsNumeric2(patient.genderClient))
            {
                if (!funciones.ValidateGender(Convert.ToInt32(patient.genderClient), cdgimnasio))
                    throw new Exception("El genero enviado no es valido.");
            }
            else
            {
                throw new Exception("El genero enviado no es valido.");
            }

            // Profession is optional: a non-numeric value is cleared, and a numeric one must exist
            // in the gym's catalog.
            if (funciones.IsNumeric2(patient.professionClient))
            {
                if (!funciones.ValidateProfession(Convert.ToInt32(patient.professionClient), cdgimnasio))
                    throw new Exception("La profesión enviada no es valida.");
            }
            else
            {
                patient.professionClient = null;
            }

            if (funciones.IsNumeric2(patient.neighborhoodClient))
            {
                if (!funciones.ValidateNeighborhood(Convert.ToInt32(patient.neighborhoodClient), cdgimnasio))
                    throw new Exception("El Barrio enviado no es valido.");
            }
            else
            {
                patient.neighborhoodClient = null;
            }

            if (funciones.IsNumeric2(patient.stratumClient))
            {
                if (!funciones.ValidateStratum(Convert.ToInt32(patient.stratumClient), cdgimnasio))
                    throw new Exception("El como supo enviado no es valido.");
            }
            else
            {
                patient.stratumClient = null;
            }

            if (funciones.IsNumeric2(patient.referenceClient))
            {
                if (!funciones.ValidateReference(Convert.ToInt32(patient.referenceClient), cdgimnasio))
                    throw new Exception("El como supo enviado no es valido.");
            }
            else
            {
                patient.referenceClient = null;
            }

            // Number of children and contact phone are cleared when not numeric, with no error
            // raised.
            if (!funciones.IsNumeric2(patient.numberChildrenClient))
            {
                patient.numberChildrenClient = null;
            }

            // Contact name and relationship must pass the letters, numbers and spaces check, using
            // the same rule as the client's name.
            if (!funciones.SoloLetrasYNumerosYEspacio(patient.nameContactClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombre contacto.");
            }

            if (!funciones.IsNumeric2(patient.phoneContactClient))
            {
                patient.phoneContactClient = null;
            }

            if (!funciones.SoloLetrasYNumerosYEspacio(patient.relationshipContactClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo parentesco.");
            }

            // Transport mode, prepaid health and EPS follow the optional-code pattern: cleared
            // when not numeric, otherwise checked against the gym's catalog.
            if (funciones.IsNumeric2(patient.conveyanceClient))
            {
                if (!funciones.ValidateConveyance(Convert.ToInt32(patient.conveyanceClient), cdgimnasio))
                    throw new Exception("El medio de transporte enviado no es valido.");
            }
            else
            {
                patient.conveyanceClient = null;
            }

            if (funciones.IsNumeric2(patient.prepaidHealthClient))
            {
                if (!funciones.ValidatePrepaidHealth(Convert.ToInt32(patient.prepaidHealthClient), cdgimnasio))
                    throw new Exception("La medicina prepagada enviada no es valida.");
            }
            else
            {
                patient.prepaidHealthClient = null;
            }

            if (funciones.IsNumeric2(patient.epsClient))
            {
                if (!funciones.ValidateEPS(Convert.ToInt32(patient.epsClient), cdgimnasio))
                    throw new Exception("La EPS enviada no es valida.");
            }
            else
            {
                patient.epsClient = null;
            }

            return patient;
        }

        /// <summary>
        /// Recommended-exercise catalog for the gym.
        /// </summary>
        private static List<eGenericEntity> getRecommendedExcerciseMaster(int cdgimnasio)
        {
            EjerciciosBll ejerciciosBll = new EjerciciosBll();
            List<eGenericEntity> list = new List<eGenericEntity>();
            list = ejerciciosBll.getExerciseByGym(cdgimnasio);
            return list;
        }

        /// <summary>
        /// The true default is always replaced by the business-layer result for the specialty, gym
        /// and client.
        /// </summary>
        private static Boolean isNewAppointment(int IdSpeciality, String clientID, int cdgimnasio)
        {
            MedicalConsultationBll consultationBll = new MedicalConsultationBll();

            Boolean isNew = true;
            isNew = consultationBll.isNewAppointment(IdSpeciality, cdgimnasio, clientID);

            return isNew;
        }

        #endregion AUXILIARES

        #endregion funciones

        #region drops

        /// <summary>
        /// Fills dropdowns by name. Only "Specialities" and "Sections" are recognised, and any
        /// other name returns null. The session is required through validarSession.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntity> GetDropDownInformation(string ddlName, int foodTypeId = 0)
        {
            ObjSession session_Emp = validarSession();
            switch (ddlName)
            {
                case "Specialities":
                    return GetlistSpeciallities(session_Emp.cdgimnasio);
                case "Sections":
                    return GetlistSections(session_Emp.cdgimnasio);
            }
            return null;
        }

        /// <summary>
        /// Returns the specialty dropdown items for the gym; any exception is rethrown to the
        /// caller.
        /// </summary>
        public static List<DropDownInfoEntity> GetlistSpeciallities(int cdgimnasio)
        {
            try
            {
                List<DropDownInfoEntity> list = new List<DropDownInfoEntity>();
                EspecialidadesBll obj = new EspecialidadesBll(cdgimnasio);
                list = obj.GetDropDownListInfo(cdgimnasio);
                return list;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Returns the section dropdown items; the gym code is received but
        /// GetDropDownListInfoSections takes no argument.
        /// </summary>
        public static List<DropDownInfoEntity> GetlistSections(int cdgimnasio)
        {
            try
            {
                List<DropDownInfoEntity> list = new List<DropDownInfoEntity>();
                SectionMedicalModuleBll _obj = new SectionMedicalModuleBll();
                list = _obj.GetDropDownListInfoSections();
                return list;

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Shared session helper: returns the employee object or throws "DeadSession".
        /// </summary>
        private static ObjSession validarSession()
        {
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null) throw new Exception("DeadSession");
            return session_Emp;
        }
        #endregion drops

        #region NutritionGuide

        /// <summary>
        /// Saves a complete feeding plan for the client in "idClient". The gym code and
        /// professional data come from the session, not from the request. MedicalConsultationId is
        /// 0, so the plan is not tied to a consultation, and the business layer's result string is
        /// returned as it is.
        /// </summary>
        [WebMethod]
        public static string saveFeedingPlan(eFeedingPlan data)
        {
            ObjSession session_Emp = validarSession();
            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }

            // The gym code is set on the data before the business object is built from it, so both
            // use the session gym.
            data.cdgimnasio = session_Emp.cdgimnasio;
            FeedingPlanBLL _bll = new FeedingPlanBLL(data.cdgimnasio);

            string result = string.Empty;

            data.client_identifi = HttpContext.Current.Request.QueryString["idClient"].ToString();

            eProfesionalInformation prof = new eProfesionalInformation
            {
                IdentificacionUsuario = session_Emp.IdentificacionUsuario,
                NombreUsuario = session_Emp.NombreUsuario + " " + session_Emp.ApellidoUsuario,
                IdSucursal = session_Emp.IdSucursal,
                Especialityid = session_Emp.especialityid,
                Especiality = session_Emp.especiality,
                MedicalConsultationId = 0
            };

            result = _bll.InsertCompleteFeedingPlanBySession(data, prof);

            return result;

        }

        /// <summary>
        /// Hands the HTML posted by the browser to SendPDFHistorical together with the client from
        /// "idClient", the session gym, user, gym and branch names and the nutrition-guide id. The
        /// business layer's result string is returned.
        /// </summary>
        [WebMethod]
        public static string SendFeedingPlanHistorical(string html, int nutritionGuideId)
        {
            ObjSession session_Emp = validarSession();
            if (session_Emp == null)
            {
                throw new Exception("SessionFailed");
            }
            string idClient = HttpContext.Current.Request.QueryString["idClient"].ToString();
            int cdgimnasio = session_Emp.cdgimnasio;
            string usuario = session_Emp.NombreUsuario;
            string nombreGimnasio = session_Emp.NombreGimnasio;
            string nombreSucursal = session_Emp.NombreSucursal;
            FeedingPlanBLL _bll = new FeedingPlanBLL(cdgimnasio);

            string result = string.Empty;
            return _bll.SendPDFHistorical(idClient, cdgimnasio, html, usuario, nombreGimnasio, nombreSucursal, nutritionGuideId);
        }


        #endregion


        #region permisoSicom

        /// <summary>
        /// Asks the wsMelleTia SOAP service for the logged-in employee's permissions, using the
        /// fixed action "ListarPorIdentification" and the session's cdgimnasio_MSW. Rows are mapped
        /// by column position. No rows gives null, not an empty list.
        /// </summary>
        [WebMethod]
        public static List<PermissionDetail> GetPermissionByIdemtification()
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("DeadSession");
            #endregion validaSession

            String identification = "";
            identification = session_Emp.IdentificacionUsuario;

            List<PermissionDetail> listaDetalle = new List<PermissionDetail>();
            // The using block disposes the service client when the method returns, on either
            // return path.
            using (wsMelleTiaSoapClient client = new wsMelleTiaSoapClient())
            {
                System.Data.DataTable tbl = client.ConsultarPermisos(0, "ListarPorIdentification", identification.ToString(), session_Emp.cdgimnasio_MSW);
                if (tbl.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow p in tbl.Rows)
                    {
                        PermissionDetail detalle = new PermissionDetail();
                        // Columns 0 to 3 hold the detail id, role id, permission id and active
                        // flag, as converted here; column 8 holds the permission value.
                        detalle.idPermissionDetail = Convert.ToInt32(p[0].ToString());
                        detalle.idRoll = Convert.ToInt32(p[1].ToString());
                        detalle.idPermission = Convert.ToInt32(p[2].ToString());
                        detalle.activo = Convert.ToBoolean(p[3].ToString());
                        detalle.valuePermission = p[8] == null ? "" : p[8].ToString();

                        listaDetalle.Add(detalle);
                    }
                }
                else
                {
                    return null;
                }

                return listaDetalle;
            }
        }

        #endregion

        #region HistoricoPesaje
        /// <summary>
        /// Saves one weighing record. Only the first list element is stamped with the session gym
        /// and the current time and then saved. Any exception, including the one from indexing an
        /// empty list, turns into false instead of reaching the caller.
        /// </summary>
        [WebMethod]
        public static bool guardarHistoricoPesaje(List<tblHistorico_Pesajes> data)
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("DeadSession");
            #endregion validaSession

            try
            {
                data[0].cdgimnasio = session_Emp.cdgimnasio;
                data[0].dtmFechaConsulta = DateTime.Now;
                global::NorriVo.Core.BLL.tblHistorico_PesajesBLL.guardar(data[0], session_Emp.cdgimnasio);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            
        }

        /// <summary>
        /// Returns every weighing record for the person in the session gym; any exception turns
        /// into null.
        /// </summary>
        [WebMethod]
        public static List<tblHistorico_Pesajes> consultarHistoricoPesaje(string idPersona)
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("DeadSession");
            #endregion validaSession

            try
            {
                 return global::NorriVo.Core.BLL.tblHistorico_PesajesBLL.obtenerTodos(session_Emp.cdgimnasio, idPersona);   
            }
            catch (Exception ex)
            {
                return null;
            }

        }
        #endregion HistoricoPesaje

        #region HistoricoEvaluacionActividadFisica
        /// <summary>
        /// Returns the physical-activity evaluation history for the person in the session gym; any
        /// exception turns into null.
        /// </summary>
        [WebMethod]
        public static List<tblHistorico_EvaluacionAF> consultarHistoricoEvaluacion(string idPersona)
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("DeadSession");
            #endregion validaSession

            try
            {
                return global::NorriVo.Core.BLL.tblHistorico_EvaluacionAFBLL.obtenerTodos(session_Emp.cdgimnasio, idPersona);
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the fitness-configuration headers for the session gym; any exception turns into
        /// null.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.DAL.tblConfiguracionAptitud_Enc> consultarActividadesEvaluacion()
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("DeadSession");
            #endregion validaSession

            try
            {
                return global::NorriVo.Core.BLL.tblConfiguracionAptitudBLL.obtenerEncabezados(session_Emp.cdgimnasio);
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Returns the fitness-configuration detail rows for the session gym; any exception turns
        /// into null.
        /// </summary>
        [WebMethod]
        public static List<eEvaluacionAptitudDet> consultarDetallesActividades()
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("DeadSession");
            #endregion validaSession

            try
            {
                return global::NorriVo.Core.BLL.tblConfiguracionAptitudBLL.obtenerDetalles(session_Emp.cdgimnasio);
            }
            catch (Exception ex)
            {
                return null;
            }

        }

        /// <summary>
        /// Saves each evaluation item in list order after stamping the session gym on it. A failure
        /// stops the loop at that item and returns false; items before it have already been passed
        /// to guardar.
        /// </summary>
        [WebMethod]
        public static bool guardarHistoricoEvaluacion(List<tblHistorico_EvaluacionAF> data)
        {
            #region validaSession
            ObjSession session_Emp = new ObjSession();
            session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (session_Emp == null) throw new Exception("DeadSession");
            #endregion validaSession

            try
            {
                foreach (tblHistorico_EvaluacionAF detalle in data)
                {
                    detalle.cdgimnasio = session_Emp.cdgimnasio;
                    global::NorriVo.Core.BLL.tblHistorico_EvaluacionAFBLL.guardar(detalle, session_Emp.cdgimnasio);
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }

        #endregion HistoricoEvaluacionActividadFisica
    }
}
