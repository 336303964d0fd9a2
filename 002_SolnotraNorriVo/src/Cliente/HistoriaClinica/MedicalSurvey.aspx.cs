/*
 * Runs a web page's medical survey for a gym client. Static page methods, called from client
 * script, return the survey questions, the dropdown lists and the gym's configuration, and then
 * save the client's answers. Every call first checks the gym, branch and client identifiers. Any
 * problem is reported by throwing an exception with a Spanish message for the caller. Saving
 * writes a survey header, one row per answer and any chosen objectives. It then updates the client
 * record, sends notification emails and returns where the caller should go next: "Appointment" for
 * high-risk clients, otherwise the gym's configured start page.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente.HistoriaClinica
{
    public partial class MedicalSurvey : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The master page is picked from whether a "Cliente" object is in session: the client
        /// layout when present, the layout without session otherwise. ASP.NET only accepts
        /// MasterPageFile changes up to PreInit, so this cannot move to Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Cliente"];
            if (session != null)
            {
                MasterPageFile = "~/master pages/Cliente_Gymsoft3.master";
            }
            else
            {
                MasterPageFile = "~/master pages/MasterWithoutSession.master";
            }
        }

        /// <summary>
        /// Returns the gym's survey questions only for a client who has not yet answered the latest
        /// survey. The checks run in a fixed order (inputs, gym, branch, client, already answered,
        /// survey exists), so the first failing one decides which message the caller sees.
        /// </summary>
        [WebMethod]
        public static List<eSurvey> LoadSurvey(int idGym, int idBranch, string idClient)
        {
            GimnasioBll validationBllGym = new GimnasioBll();
            ClientesBll validationBllClient = new ClientesBll();
            EncuestaInicialBll encuestaBll = new EncuestaInicialBll();
            SucursalesBll sucursalBll = new SucursalesBll();

            // A null or empty client id, or a gym or branch of 0, stops the call before any
            // lookup.
            if (string.IsNullOrEmpty(idClient) || idGym == 0 || idGym.ToString() == string.Empty || idBranch == 0 || idBranch.ToString() == string.Empty)
            {
                throw new Exception("Alguno de los datos no fue enviado de forma correcta, por lo tanto no se puede cargar la Encuesta Médica.");
            }

            if (!validationBllGym.ValidateGym(idGym))
            {
                throw new Exception("Por favor ingrese desde su gimnasio.");
            }

            if (!sucursalBll.ValidateBranch(idGym, idBranch))
            {
                throw new Exception("En este gimnasio no existe la sucursal enviada.");
            }

            if (!validationBllClient.ValidateClient(idClient, idGym))
            {
                throw new Exception("En este gimnasio no existe el cliente enviado.");
            }

            // A client who already filled the latest survey for this gym and branch is refused, so
            // the same survey cannot be loaded twice.
            if (encuestaBll.ConsultarSiRealizoUltimaEncuesta(idGym, idBranch, idClient))
            {
                throw new Exception("El cliente ya diligenció la Encuesta Médica.");
            }

            List<eSurvey> survey = new List<eSurvey>();
            EncuestaInicialBll encuesta = new EncuestaInicialBll();
            // The questions depend only on the gym, not on the branch or the client. A null or
            // empty result ends in the exception below.
            survey = encuesta.GetSurveyGym(idGym);

            if (survey != null && survey.Count > 0)
            {
                return survey;
            }
            else
            {
                throw new Exception("No se encontró la Encuesta Médica para este gimnasio.");
            }
        }

        /// <summary>
        /// Builds the two flags the page uses to decide whether to show the objectives section and
        /// the additional-data section.
        /// </summary>
        [WebMethod]
        public static MedicalSurvey.Config GetGeneralConfiguration(int gymId)
        {
            if (gymId == 0 || gymId.ToString() == string.Empty)
            {
                throw new Exception("Debe Ingresar desde su Gimnasio.");
            }
            gim_gimnasio oGym = new gim_gimnasio();
            GimnasiosBll gymBll = new GimnasiosBll(gymId);
            MedicalSurvey.Config config = new MedicalSurvey.Config();
            ConfiguracionBll configBll = new ConfiguracionBll();
            tblConfiguracion configSolnotra = new tblConfiguracion();


            oGym = gymBll.consultarGimnasioId(gymId);
            configSolnotra = configBll.GetConfiguration(gymId);

            if (oGym != null)
            {
                // The flag is true only when the gym record exists and its stored value is
                // non-null, non-empty and converts to true. A missing gym or a blank value yields
                // false.
                config.objetivosRegistro = oGym.gim_objetivosRegistro != null && oGym.gim_objetivosRegistro.ToString() != "" && Convert.ToBoolean(oGym.gim_objetivosRegistro);
            }
            else
            {
                config.objetivosRegistro = false;
            }

            if (configSolnotra != null)
            {
                // Same rule for the configuration record: a missing record or a blank value leaves
                // bitAddDataAutoRegister false.
                config.bitAddDataAutoRegister = configSolnotra.bitAddDataAutoRegister != null && configSolnotra.bitAddDataAutoRegister.ToString() != "" && Convert.ToBoolean(configSolnotra.bitAddDataAutoRegister);
            }
            else
            {
                config.bitAddDataAutoRegister = false;
            }

            return config;
        }

        /// <summary>
        /// Fills the EPS and prepaid-medicine dropdowns for one gym. An empty list for either one
        /// throws instead of returning a partial result.
        /// </summary>
        [WebMethod]
        public static eDataMaster LoadDDL(int idGym)
        {
            eDataMaster master = new eDataMaster();
            EPSBll epsBll = new EPSBll(idGym);
            MedicinaPrepagadaBll mpBll = new MedicinaPrepagadaBll(idGym);
            List<EKeyValue> ddlEPS = new List<EKeyValue>();
            List<EKeyValue> ddlSecure = new List<EKeyValue>();
            // The EPS list is checked first, so a gym with neither list configured reports the EPS
            // message.
            ddlEPS = epsBll.GetEPSByGym(idGym);
            if (ddlEPS == null || ddlEPS.Count == 0)
            {
                throw new Exception("El gimnasio no tiene configuradas las EPS.");
            }
            else
            {
                master.listEPS = ddlEPS;
                ddlEPS = null;
            }

            ddlSecure = mpBll.GetMPByGym(idGym);


            // Moves the "none" entry to the top of the prepaid list, matching "NINGUNA" or
            // "NINGUNO" in any letter case. For example, [Sura, Ninguna, Colsanitas] becomes
            // [Ninguna, Sura, Colsanitas]. When no such entry exists, the order is left as
            // returned.
            EKeyValue noneSecure = ddlSecure != null ? ddlSecure.Find(mp => mp.value.ToUpper() == "NINGUNA" || mp.value.ToUpper() == "NINGUNO") : null;
            if (noneSecure != null)
            {
                ddlSecure.Remove(noneSecure);
                ddlSecure.Insert(0, noneSecure);
            }


            // This check runs after the reordering. A null list skips the reordering above because
            // noneSecure is null, and then fails here.
            if (ddlSecure == null || ddlSecure.Count == 0)
            {
                throw new Exception("El gimnasio no tiene configuradas las entidades de Medicina Prepagada.");
            }
            else
            {
                master.listSecure = ddlSecure;
            }


            return master;
        }

        /// <summary>
        /// Turns the gym's "how did you hear about us" records into key/value pairs: the key is
        /// com_numero and the value is com_descripcion.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetHowKnew(int gymId)
        {
            if (gymId == 0 || gymId.ToString() == string.Empty)
            {
                throw new Exception("Debe Ingresar desde su Gimnasio.");
            }

            List<EKeyValue> listado = new List<EKeyValue>();
            ComoSupoBll comoSup = new ComoSupoBll(gymId);
            List<gim_como_supo> lista = new List<gim_como_supo>();

            // When the gym has no records, null is returned rather than an empty list, so callers
            // must handle null.
            lista = comoSup.listadoComoSupoByGym(gymId);
            if (lista.Count > 0)
            {
                foreach (gim_como_supo registro in lista)
                {
                    EKeyValue value = new EKeyValue();
                    value.key = registro.com_numero.ToString();
                    value.value = registro.com_descripcion.ToString();
                    listado.Add(value);
                }
                if (listado.Count > 0)
                {
                    return listado;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Same conversion as GetHowKnew, for the gym's objectives: the key is intPkObjetivo and
        /// the value is strDescripcion. An empty result also returns null.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetObjectives(int gymId)
        {
            if (gymId == 0 || gymId.ToString() == string.Empty)
            {
                throw new Exception("Debe Ingresar desde su Gimnasio.");
            }
            List<EKeyValue> listado = new List<EKeyValue>();
            ObjetivosBll objetivoBll = new ObjetivosBll(gymId);
            List<tblObjetivos> lista = new List<tblObjetivos>();
            lista = objetivoBll.listadoObjetivosByGym(gymId);

            if (lista.Count > 0)
            {
                foreach (tblObjetivos registro in lista)
                {
                    EKeyValue value = new EKeyValue();
                    value.key = registro.intPkObjetivo.ToString();
                    value.value = registro.strDescripcion.ToString();
                    listado.Add(value);
                }
                if (listado.Count > 0)
                {
                    return listado;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Return type of GetGeneralConfiguration. Both flags default to false when their source
        /// record is missing.
        /// </summary>
        public class Config
        {
            public bool bitAddDataAutoRegister { get; set; }
            public bool objetivosRegistro { get; set; }
        }

        /// <summary>
        /// Kiosk version of LoadSurvey: the branch may be missing, and it is then resolved from the
        /// client's own records before running the same validations.
        /// </summary>
        [WebMethod]
        public static List<eSurvey> LoadSurveyQuiosco(int idGym, int idBranch, string idClient)
        {
            GimnasioBll validationBllGym = new GimnasioBll();
            ClientesBll validationBllClient = new ClientesBll();
            EncuestaInicialBll encuestaBll = new EncuestaInicialBll();
            SucursalesBll sucursalBll = new SucursalesBll();
            PlanesUsuarioBll planBll = new PlanesUsuarioBll();
            PlanesUsuarioEspecialBll planEsp = new PlanesUsuarioEspecialBll(idGym);
            gim_planes_usuario oPlan = new gim_planes_usuario();
            gim_planes_usuario_especiales oPlanEsp = new gim_planes_usuario_especiales();



            // When any identifier is missing or zero, the branch is looked up in order: current
            // plan, then current special plan, then pre-invoice. The first one found supplies
            // idBranch. If none exists, the call throws. When all inputs are present, the given
            // idBranch is kept.
            if (string.IsNullOrEmpty(idClient) || idGym == 0 || idGym.ToString() == string.Empty || idBranch == 0 || idBranch.ToString() == string.Empty)
            {
                oPlan = planBll.GetPlanActualDelCliente(idClient, idGym);
                if (oPlan == null)
                {
                    oPlanEsp = planEsp.GetPlanActualDelCliente(idClient, idGym);
                    if (oPlanEsp == null)
                    {
                        var preInvoiceBLL = new PreInvoiceBLL(idGym);
                        var preFactura = new PreInvoice();
                        preFactura = preInvoiceBLL.GetPreInvoice(idGym, idClient);
                        if (preFactura == null)
                        {
                            throw new Exception("El cliente no cuenta con plan vigente ni pre-factura generada.");
                        }
                        else
                        {
                            idBranch = preFactura.branchId;
                        }
                    }
                    else
                    {
                        idBranch = oPlanEsp.plusu_sucursal;
                    }
                }
                else
                {
                    idBranch = oPlan.plusu_sucursal;
                }
            }

            // From here the checks match LoadSurvey, but they run against the resolved branch.
            if (!validationBllGym.ValidateGym(idGym))
            {
                throw new Exception("Por favor ingrese desde su gimnasio.");
            }

            if (!sucursalBll.ValidateBranch(idGym, idBranch))
            {
                throw new Exception("En este gimnasio no existe la sucursal enviada.");
            }

            if (!validationBllClient.ValidateClient(idClient, idGym))
            {
                throw new Exception("En este gimnasio no existe el cliente enviado.");
            }

            // The "already answered" check uses the resolved branch, so a client who answered at
            // another branch is not stopped here.
            if (encuestaBll.ConsultarSiRealizoUltimaEncuesta(idGym, idBranch, idClient))
            {
                throw new Exception("El cliente ya diligenció la Encuesta Médica.");
            }

            List<eSurvey> survey = new List<eSurvey>();
            EncuestaInicialBll encuesta = new EncuestaInicialBll();
            survey = encuesta.GetSurveyGym(idGym);

            if (survey != null && survey.Count > 0)
            {
                return survey;
            }
            else
            {
                throw new Exception("No se encontró la Encuesta Médica para este gimnasio.");
            }

        }

        /// <summary>
        /// Saves a completed survey. list carries the answers as "questionId_ANSWER" pairs
        /// separated by commas, and Obj carries objective ids separated by commas. The returned
        /// string tells the caller where to go next. Every failure throws.
        /// </summary>
        [WebMethod]
        public static string SaveSurvey(string idEPS, string idMP, string list, int idGym, int idBranch, string idClient, int HowKnew, string ContactName, string ContactPhone, bool FirstTime, string Obj, bool AdditionalData, bool Objectives)
        {

            // A branch of 0 is replaced by the client's branch, using the same plan, special plan
            // and pre-invoice order. It stays 0 if none exists, and ValidateData then rejects it.
            if (idBranch == 0)
            {
                idBranch = GetClientBranch(idGym, idClient);
            }

            // An unset EPS from the client script ("undefined") is stored as "0", so the later
            // Convert.ToInt32(idEPS) gets a number.
            if (idEPS == "undefined" || idEPS == "0")
            {
                idEPS = "0";
            }

            int idEncuesta = 0;
            int cantAnios = 0;
            bool respuesta = false;
            bool riesgo = false;
            string us = "Externo";
            string result = string.Empty;

            // ValidateData either returns true or throws, so its own exception message is what
            // reaches the caller.
            if (ValidateData(idEPS, idMP, list, idClient, idGym, idBranch, HowKnew, ContactName, ContactPhone, FirstTime, Obj, AdditionalData, Objectives))
            {
                // The additional client data (first time at a gym, how they heard, emergency
                // contact) is written before the answers are parsed. A later failure does not undo
                // this update.
                if (AdditionalData)
                {
                    ClientesBll clientBll = new ClientesBll();
                    gim_clientes dClient = new gim_clientes();
                    dClient = clientBll.GetClienteByIdentificacionYGym(idClient, idGym);
                    if (dClient != null)
                    {
                        dClient.cli_bitprimeravezgym = FirstTime;
                        dClient.cli_cod_como_supo = HowKnew;
                        dClient.cli_nombre_Allamar = ContactName;
                        dClient.cli_telefono_emergencia = ContactPhone;
                        dClient.cli_identifi = idClient;
                        dClient.cdgimnasio = idGym;
                        if (clientBll.UpdateCliente(dClient))
                        {
                            dClient = new gim_clientes();
                        }
                    }
                }
                List<eListaEncuestaPost> listaResult = new List<eListaEncuestaPost>();

                // Parses the answer string into an idQuestion/Answer table. See GetAnswers for the
                // format and for what happens on malformed pairs.
                DataTable answers = new DataTable();
                answers = GetAnswers(list);
                if (answers.Rows.Count == 0)
                {
                    throw new Exception("Ocurrió un error guardando la encuesta, por favor vuelva a intentarlo.");
                }

                EncuestaInicialBll encBll = new EncuestaInicialBll();

                // The history is read before the new survey is inserted. An empty history
                // therefore means this is the client's first survey, which triggers the enrollment
                // email further down.
                List<EKeyValue> Historial = encBll.ConsultarHistorialEncuestas(idGym, idBranch, idClient);



                foreach (DataRow datosEncuesta in answers.Rows)
                {
                    eListaEncuestaPost myAnswer = new eListaEncuestaPost();
                    myAnswer.codigopregunta = datosEncuesta.ItemArray[0].ToString();
                    // Only the exact text "SI" counts as yes ("1"). "NO", lowercase "si" or
                    // anything else becomes "0".
                    myAnswer.respuesta = datosEncuesta.ItemArray[1].ToString() == "SI" ? "1" : "0";

                    listaResult.Add(myAnswer);
                }

                if (listaResult.Count == 0)
                {
                    throw new Exception("Ocurrió un error guardando la encuesta, por favor vuelva a intentarlo.");
                }

                // The header row is stamped with today's date and the fixed user "Externo". Its
                // generated id links the answer and objective rows below.
                tblEncuestaInicial encuesta = new tblEncuestaInicial();
                encuesta.bitActivo = true;
                encuesta.datFechaCreacion = DateTime.Today;
                encuesta.intEmpresa = idGym;
                encuesta.intIdSucursal = idBranch;
                encuesta.strIdCliente = idClient;
                encuesta.strUsuarioCreacion = us;

                // An id of 0 or less means the header was not stored. Nothing else is written, and
                // the call throws.
                idEncuesta = encBll.insertarEncuestaInicial(encuesta);


                if (idEncuesta > 0)
                {
                    EnvioMail sendMail = new EnvioMail();

                    // One answer row per question links to the header through
                    // intFkEncuestaInicial. For example, codigopregunta "12" with respuesta "1"
                    // becomes intFkAnamnesis 12 and bitRespuesta true.
                    foreach (eListaEncuestaPost answer in listaResult)
                    {
                        tblRespuestaAnamnesis respAnswer = new tblRespuestaAnamnesis();
                        RespuestaAnamnesisBll respBll = new RespuestaAnamnesisBll();
                        respAnswer.bitRespuesta = Convert.ToBoolean(Convert.ToInt32(answer.respuesta));
                        respAnswer.datFechaCreacion = DateTime.Today;
                        respAnswer.intEmpresa = idGym;
                        respAnswer.intFkAnamnesis = Convert.ToInt32(answer.codigopregunta);
                        respAnswer.intFkEncuestaInicial = idEncuesta;
                        respAnswer.strUsuarioCreacion = us;


                        // respuesta is overwritten on every pass, so the later success branch
                        // depends on the value left by the final insert.
                        respuesta = respBll.insertarRespuestaPregunta(respAnswer);

                    }

                    //Insertar objetivos.
                    if (Objectives)
                    {
                        // Each comma-separated objective id becomes one row linked to the survey.
                        // For example, "3,7" inserts objectives 3 and 7. A non-numeric piece
                        // throws at Convert.ToInt32 after the earlier rows are already stored.
                        string[] aObjs = Obj.Split(',');
                        foreach (string value in aObjs)
                        {
                            tblEncuestaObjetivo objetivo = new tblEncuestaObjetivo();
                            EncuestaObjetivoBll encuestaObjetivoBll = new EncuestaObjetivoBll(idGym);

                            objetivo.intFkEncuesta = idEncuesta;
                            objetivo.intFkObjetivo = Convert.ToInt32(value);
                            encuestaObjetivoBll.insertar(objetivo);
                        }
                    }

                    if (respuesta)
                    {
                        ClientesBll clientBll = new ClientesBll();
                        gim_clientes dClient = new gim_clientes();
                        dClient = clientBll.GetClienteByIdentificacionYGym(idClient, idGym);

                        // Age is computed by subtracting the birth date's ticks from today.
                        // DateTime counts from year 1, so an elapsed span of 17 years and some
                        // days lands in year 18, and subtracting 1 gives 17 completed years.
                        DateTime fechanac = System.DateTime.Today;
                        fechanac = fechanac.AddTicks(-Convert.ToDateTime(dClient.cli_fecha_nacimien).Ticks);
                        cantAnios = fechanac.Year - 1;

                        // answers is reused to hold the survey's flagged answers. Any returned row
                        // marks the client as high risk in the check below.
                        answers = encBll.consultarAnamnesisFalsa(idGym, idEncuesta, idClient);


                        HttpRequest request;
                        request = System.Web.HttpContext.Current.Request;
                        // The consent link is built from the current request's scheme, host and
                        // application path, with the gym id as the query value. It is inserted
                        // into the email as an HTML anchor.
                        string host = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority).ToString() + HttpContext.Current.Request.ApplicationPath.ToString();
                        string enlace = host + "/Cliente/HistoriaClinica/InformedConsent.aspx?id=" + idGym;
                        string a = "<a href=" + '"' + enlace.ToString().Trim() + '"' + ">Consentimiento Informado</a>";

                        gim_gimnasio oGym = new gim_gimnasio();
                        GimnasioBll gymBll = new GimnasioBll();
                        oGym = gymBll.GetGymById(idGym);

                        // The biometric enrollment email is sent only on the first survey, to the
                        // client's own address. The subject starts with the gym name, or is empty
                        // when the gym record is missing.
                        if (Historial.Count==0)
                        {
                            string gymName = oGym != null ? oGym.gim_nombre_gimnasio : null;
                            sendMail.Enviar_Correo_Desde_Gimnasio(idGym, dClient.cli_mail, gymName + " - Enrolamiento Biométrico ", sendMail.Body_Mail_Biometric_Register(dClient.cli_nombres, idGym, a));
                        }

                        // A client is high risk when at least one flagged answer comes back or
                        // when they are under 18. For example, a 17-year-old with no flagged
                        // answers still goes this way.
                        if ((answers != null && answers.Rows.Count > 0) || cantAnios < 18)
                        {

                            riesgo = clientBll.UpdateAltoRiesgoCliente(idClient, idGym, true);
                            // The high-risk email is an instance method, so a bare page object is
                            // created just to call it. Mail failures are only traced, so they
                            // never stop the save.
                            MedicalSurvey me = new MedicalSurvey();
                            try
                            {
                                me.enviarCorreoAltoRiesgo(idGym, idClient, idBranch);
                            }
                            catch (Exception ex)
                            {
                                System.Diagnostics.Trace.TraceError(ex.ToString());
                            }
                            if (!riesgo)
                            {
                                throw new Exception("Ocurrió un error guardando la encuesta, por favor vuelva a intentarlo.");
                            }
                            else
                            {
                                // "Appointment" tells the caller to send a high-risk client to
                                // booking instead of the gym's usual start page.
                                result = "Appointment";
                            }

                        }
                        else
                        {
                            // Low-risk clients are sent to the gym's configured redirect page,
                            // read from the gym record loaded above.
                            result = oGym.gim_PaginaRedirectInicio.ToString();

                        }

                        // EPS and prepaid-medicine ids are written last, on the same client
                        // object. idMP must be numeric here, otherwise Convert.ToInt32 throws
                        // after the survey is already stored.
                        dClient.cli_eps = idEPS;
                        dClient.cli_intepsc = Convert.ToInt32(idEPS);
                        dClient.cli_intentmedicinaprepa = Convert.ToInt32(idMP);
                        dClient.cli_modificado = 1;
                        if (!clientBll.UpdateCliente(dClient))
                        {
                            throw new Exception("Ocurrió un error al actualizar sus datos, por favor intente nuevamente.");
                        }

                        return result;
                    }
                    else
                    {
                        throw new Exception("Ocurrió un error guardando la encuesta, por favor vuelva a intentarlo.");
                    }
                }
                else
                {
                    throw new Exception("Ocurrió un error guardando la encuesta, por favor vuelva a intentarlo.");
                }
            }
            else
            {
                throw new Exception("Existe algún dato erroneo, por lo tanto no es posible guardar.");
            }

        }


        /// <summary>
        /// Emails the branch's address about a high-risk client. The message gives the full name,
        /// id and email. The subject uses the trimmed gym name, or only the suffix if the gym or
        /// its name is missing.
        /// </summary>
        private void enviarCorreoAltoRiesgo(int cdgimnasio, string idCliente, int idsucursal)
        {

            EnvioMail sendMail = new EnvioMail();

            ClientesBll clientBll = new ClientesBll();
            gim_clientes dClient = new gim_clientes();
            dClient = clientBll.GetClienteByIdentificacionStringYGym(idCliente, cdgimnasio);

            SucursalesBll sucursalBll = new SucursalesBll();
            gim_sucursales oSucursal = new gim_sucursales();

            oSucursal = sucursalBll.GetBranchById(idsucursal, cdgimnasio);



            string gymName = "";
            GimnasioBll GymBll = new GimnasioBll();
            gim_gimnasio dGym = GymBll.GetGymById(cdgimnasio);
            if (dGym != null)
            {
                if (dGym.gim_nombre_gimnasio != null)
                    gymName = dGym.gim_nombre_gimnasio.Trim();
            }

            // The recipient is the branch's suc_strMail, not the client. The body is built from
            // the client's names and address looked up by identification and gym.
            sendMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, oSucursal.suc_strMail, gymName + " - Cliente con alto riesgo ", sendMail.Body_Mail_High_Risk(dClient.cli_nombres + " " + dClient.cli_primer_apellido + " " + dClient.cli_segundo_apellido, idCliente, dClient.cli_mail, cdgimnasio));

        }

        /// <summary>
        /// Resolves a client's branch in a fixed priority: current plan, then current special plan,
        /// then pre-invoice branchId. It returns 0 when none of them exists.
        /// </summary>
        private static int GetClientBranch(int idGym, string idClient)
        {
            gim_planes_usuario oPlan = new PlanesUsuarioBll().GetPlanActualDelCliente(idClient, idGym);
            if (oPlan != null)
            {
                return oPlan.plusu_sucursal;
            }
            gim_planes_usuario_especiales oPlanEsp = new PlanesUsuarioEspecialBll(idGym).GetPlanActualDelCliente(idClient, idGym);
            if (oPlanEsp != null)
            {
                return oPlanEsp.plusu_sucursal;
            }
            var preFactura = new PreInvoiceBLL(idGym).GetPreInvoice(idGym, idClient);
            return preFactura != null ? preFactura.branchId : 0;
        }

        /// <summary>
        /// Checks the save inputs in order and throws on the first failure. It returns true only
        /// when all checks pass, so a false result never comes back to the caller.
        /// </summary>
        private static bool ValidateData(string idEPS, string idMP, string list, string idClient, int idGym, int idBranch, int howKnew, string contactName, string contactPhone, bool firstTime, string obj, bool additionalData, bool objectives)
        {

            GimnasioBll validationBllGym = new GimnasioBll();
            SucursalesBll validationBllBranch = new SucursalesBll();
            ClientesBll validationBllClient = new ClientesBll();
            DataTable table = new DataTable();
            EncuestaInicialBll encuesta = new EncuestaInicialBll();


            // When additional data is sent, the how-heard code, contact name and contact phone are
            // all required.
            if (additionalData)
            {
                if (howKnew == 0 || howKnew.ToString() == "" || string.IsNullOrEmpty(contactName) || string.IsNullOrEmpty(contactPhone))
                {
                    throw new Exception("Debe diligenciar todos los datos adicionales.");
                }
            }

            {
                // EPS, prepaid medicine, the answer list and the client id must all be non-empty
                // and the gym non-zero. An EPS of "0" passes, because it is not empty.
                if (string.IsNullOrEmpty(idEPS) || string.IsNullOrEmpty(idMP) || string.IsNullOrEmpty(list) || string.IsNullOrEmpty(idClient) || idGym == 0 || idGym.ToString() == "")
                {
                    throw new Exception("Alguno de los datos enviados no es correcto, por lo tanto no se puede guardar la Encuesta Médica.");
                }

                if (!validationBllGym.ValidateGym(idGym))
                {
                    throw new Exception("El gimnasio no existe, por lo tanto no se puede guardar la Encuesta Médica.");
                }

                if (!validationBllBranch.ValidateBranch(idGym, idBranch))
                {
                    throw new Exception("En este gimnasio no existe la sucursal enviada, por lo tanto no se puede guardar la Encuesta Médica.");
                }

                if (!validationBllClient.ValidateClient(idClient, idGym))
                {
                    throw new Exception("El cliente no existe, por lo tanto no se puede guardar la Encuesta Médica.");
                }

                // When objectives are enabled, at least one must be sent. Otherwise the objective
                // list is ignored.
                if (objectives)
                {
                    if (obj == "" || obj == null)
                    {
                        throw new Exception("Debe seleccionar al menos un objetivo.");
                    }
                }
                else
                {
                    //No es necesario validar nada.
                }
            }

            return true;
        }

        /// <summary>
        /// Splits "12_SI,13_NO" into rows (12,"SI") and (13,"NO"). The first part goes into an int
        /// column, so a non-numeric question id throws when the row is added, and a pair without
        /// "_" throws on valueInside[1].
        /// </summary>
        private static DataTable GetAnswers(string list)
        {
            DataTable answers = new DataTable();
            answers.TableName = "Answers";

            answers.Columns.Add("idQuestion", typeof(int));
            answers.Columns.Add("Answer", typeof(string));

            string[] values = list.Split(',');

            foreach (var value in values)
            {
                string[] valueInside = value.Split('_');
                // Anything after a second underscore is dropped. For example, "5_SI_X" stores 5
                // and "SI".
                answers.Rows.Add(new object[] { valueInside[0], valueInside[1] });
            }

            return answers;
        }
    }
}
