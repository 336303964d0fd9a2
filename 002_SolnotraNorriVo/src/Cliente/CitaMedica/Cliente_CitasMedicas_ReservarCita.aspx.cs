/*
 * Lets a signed-in client book a medical appointment with a gym professional. Page_PreInit and
 * Page_Load check the "Cliente" session object, work out high-risk and adult flags from the client
 * record, and fill the specialty list with only the specialties that have free slots. The browser
 * calendar calls the static web methods: cargarCalendario fetches the slots, and
 * AsignarSeleccionCalendario stores the chosen slot in Session["ReservaCita"].
 * btn_ReservarCita_Click reads that slot, checks the plan state, runs the blocking and duplicate
 * checks in reservarCitaV2, inserts the appointment and emails the client. It then either records
 * registration step 4 or shows a confirmation. The session keys "Cliente", "Plan_Seleccionado",
 * "PacienteRiesgo", "PacienteMayorEdad" and "ReservaCita" carry the state between these requests.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using System.Web.Security;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using NorriVo.Core.Session;

namespace Solnotra.NorriVo.Cliente.CitaMedica
{
    public partial class Cliente_CitasMedicas_ReservarCita : System.Web.UI.Page
    {
       
        /// <summary>
        /// PreInit is the only stage where ASP.NET lets MasterPageFile be set, so the master page
        /// is chosen here. When there is no session and the query string has an Id, Redirect with
        /// endResponse true stops the request and sends the user to the client login page with that
        /// Id.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession sObject = new ObjSession();
            sObject = (ObjSession)Session["Cliente"];
            /*Si no hay sesion no carga*/
            if (Session["Cliente"] == null)
            {
                if (Request.QueryString["Id"] != null)
                    Response.Redirect("~/Cliente/Principal/IniciaSession.aspx?Id=" + Request.QueryString["Id"].ToString(), true);
            }
            else
            {
                bool termino = false;
                termino = true;
                if (termino == false)
                {
                    //si no ha terminado el registro, entonces cargamos esta master page
                    this.MasterPageFile = "~/master pages/Cliente_Gymsoft2.master";
                }
                else
                {
                    //En caso de que el usuario ya sea cliente normal, cargamos el master normal del gimnasio
                    this.MasterPageFile = "~/master pages/Cliente_Gymsoft3.master";
                }
            }
        }
        
        /// <summary>
        /// Serializable so it can be kept in session state under any session mode. It is built by
        /// the calendar web method and read back by the reserve button. Fecha holds the day, and
        /// the two TimeSpans hold only the time of day.
        /// </summary>
        [Serializable]
        public class DatosCita
        {
            public DateTime Fecha;
            public TimeSpan HoraInicio;
            public TimeSpan HoraFin;
        }
        /// <summary>
        /// Every exception thrown inside, including the business validations, ends up in lblMensaje
        /// as an error message (type 2). Data is loaded only on the first request, so postbacks
        /// rely on the controls keeping their state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Solnotra.NorriVo.AppCode.Funciones OFunciones = new Solnotra.NorriVo.AppCode.Funciones();
            try
            {
                ObjSession sObject = new ObjSession();
                // Cleared on every request so that a message from an earlier postback does not
                // stay on screen.
                lblMensaje.Text = "";


                //si la sesion es nula me redireccione a inicio de sesion de clientes
                if (Session["Cliente"] == null)
                {
                    // endResponse false avoids aborting the thread. Because the rest of the method
                    // would still run after the redirect with a null session object, the return
                    // below is needed.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), false);
                    return;
                }


                sObject = (ObjSession)Session["Cliente"];


                if (!IsPostBack)
                {
                  
                    bool termino = false;
                    termino = true;
                    txtTeminoRegistro.Value = termino.ToString();

                    //nuevo usuario
                    if (!termino)
                    {
                        if (sObject.redireccionarAlPasoRegistro(sObject.Usuario, sObject.cdgimnasio, HttpContext.Current.Request.Url.AbsolutePath))
                        {
                            return;
                        }
                    }


                    // Loading stops with an error message when the external lookup does not find
                    // this identification in this gym.
                    if (!OFunciones.existeCliente_SYLATO(sObject.IdentificacionUsuario, sObject.cdgimnasio))
                        throw new Exception("El cliente no existe en MSW, por favor contacte su gimnasio");


                    DataTable dtClient = new DataTable();
                    ClientesBll clientBll = new ClientesBll();
                    // Rows[0] assumes the client row exists. With no rows, the access throws and
                    // the catch shows that message. The row's AltoRiesgo and FechaNacim values
                    // become the session flags PacienteRiesgo and PacienteMayorEdad, which this
                    // page and its button handlers read later. Age is the number of days since
                    // birth divided by 365, and it must be strictly greater than 18. For example,
                    // 6,600 days gives 18.08, which counts as adult, while 6,570 days gives
                    // exactly 18.0, which does not.
                    dtClient = clientBll.GetClientesByGymAR(sObject.IdentificacionUsuario, sObject.cdgimnasio);
                    //validar si paciente es de alto riesgo
                    Session["PacienteRiesgo"] = Convert.ToBoolean(dtClient.Rows[0]["AltoRiesgo"]);
                    //validar si paciente es mayor a 18 años
                    Session["PacienteMayorEdad"] = ((DateTime.Now.Date - Convert.ToDateTime(dtClient.Rows[0]["FechaNacim"].ToString()).Date).TotalDays / 365.0 > 18);

                    // Registration-in-progress path: high-risk clients see the calendar, and
                    // everyone else sees only the consent block.
                    if (!termino)
                    {
                        if (Convert.ToBoolean(Session["PacienteRiesgo"]))
                        {
                            div_Calendario.Visible = true;
                            div_Consentimiento.Visible = false;
                         

                          
                            // When a plan has already been picked, the start-date section is
                            // hidden and the text box is filled with the plan's start date in
                            // yyyy-MM-dd form.
                            if (Session["Plan_Seleccionado"] != null)
                            {
                               
                              

                                div1.Visible = false;
                                ObjSession sObject2 = new ObjSession();
                                sObject2 = (ObjSession)Session["Plan_Seleccionado"];
                                
                                txt_Fecha.Text = sObject2.FechaInicio.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                // Company beneficiaries and clients of a branch in pre-opening do
                                // not choose a start date, so the start-date section stays hidden
                                // for them.
                                if(sObject.EsBeneficiarioEmpresa == true || OFunciones.sucursalEnPreapertura(sObject.IdSucursal, sObject.cdgimnasio))
                                {
                                    div1.Visible = false;
                                }
                                else
                                {
                                    div1.Visible = true;
                                }
                                
                            }

                            // The high-risk professional list is requested only when the client is
                            // both high-risk and an adult.
                            if (Convert.ToBoolean(Session["PacienteRiesgo"]) && Convert.ToBoolean(Session["PacienteMayorEdad"]))
                                cargarProfesionales(true);
                            else
                                cargarProfesionales(false);


                        }
                        else //no es de alto riesgo, se le descarta la reserva de la cita y solo se le solicita aceptar el consentimiento
                        {
                            // Clients who are not high-risk skip booking altogether: the calendar
                            // and subtitle are hidden and only the consent section is shown.
                            div_Calendario.Visible = false;
                            div_Consentimiento.Visible = true;
                            subtitulo.Visible = false;


                            // Same rule as the high-risk path: the start-date field is shown only
                            // when the client is neither a company beneficiary nor in a
                            // pre-opening branch.
                            if (sObject.EsBeneficiarioEmpresa == true || OFunciones.sucursalEnPreapertura(sObject.IdSucursal, sObject.cdgimnasio))
                                div_FechaInicio.Visible = false;
                            else
                                div_FechaInicio.Visible = true;

                            
                            if (Session["Plan_Seleccionado"] == null)
                            {
                                ObjSession sObject3 = new ObjSession();
                                sObject3 = (ObjSession)Session["Plan_Seleccionado"];
                                if (txt_Fecha.Text.Length > 0)
                                {
                                    sObject3.FechaInicio = Convert.ToDateTime(txt_Fecha.Text);
                                }
                            }
                        }






                    }
                    else
                    {
                        //ya termino el registro
                        if (Convert.ToBoolean(Session["PacienteRiesgo"]) && Convert.ToBoolean(Session["PacienteMayorEdad"]))
                            cargarProfesionales(true);
                        else
                        {
                            cargarProfesionales(false);
                            
                        }



                        // The attendance notice appears when the client is high-risk or a minor. A
                        // high-risk adult sees it, a 17-year-old low-risk client sees it, and only
                        // a low-risk adult does not.
                        if (Convert.ToBoolean(Session["PacienteRiesgo"]) || !Convert.ToBoolean(Session["PacienteMayorEdad"]))
                            divAsistir.Visible = true;
                        else
                            divAsistir.Visible = false;



                        // After registration, there is no plan start date to choose, so that
                        // section is hidden and the page is titled and laid out for booking only.
                        div1.Visible = false;
                        lbl_Titulo.Text = "RESERVAR CITA";
                        div_Calendario.Visible = true;
                    }




                }
            }
            catch (Exception m)
            {
                // Mostrar_Mensaje formats the text by type: 2 is used for errors throughout this
                // page, and 1 for the success message after booking.
                lblMensaje.Text = OFunciones.Mostrar_Mensaje(m.Message, 2);
            }
        }
        /// <summary>
        /// Records the client's informed consent. The start date is validated and copied into the
        /// selected plan only for clients who can see the date field, which mirrors the visibility
        /// rule in Page_Load. Any validation or update failure is shown in lblMensaje, and then no
        /// registration step is recorded.
        /// </summary>
        protected void btn_Consentimiento_Click(object sender, EventArgs e)
        {
            
            Solnotra.NorriVo.AppCode.Funciones funciones = new Solnotra.NorriVo.AppCode.Funciones();
            try
            {
                /*Creo Gimnasio segun ruta URL */
                ObjSession sObject = new ObjSession();
                sObject = (ObjSession)Session["Cliente"];
                if (sObject.EsBeneficiarioEmpresa == false && funciones.sucursalEnPreapertura(sObject.IdSucursal, sObject.cdgimnasio) == false)
                {
                    // Throws on a missing, unparseable, past or too-distant date. The catch below
                    // then shows the message, and consent is not stored.
                    validarFecha();

                    if (Session["Plan_Seleccionado"] != null)
                    {
                        ObjSession sObject2 = new ObjSession();
                        sObject2 = (ObjSession)Session["Plan_Seleccionado"];
                        // The text already passed validarFecha, so this conversion succeeds. The
                        // updated plan object is written back into session for the later
                        // registration steps.
                        sObject2.FechaInicio = Convert.ToDateTime(txt_Fecha.Text);
                        Session["Plan_Seleccionado"] = sObject2;
                    }

                }
                
                
                sObject = (ObjSession)Session["Cliente"];
                ClientesBll clientebll = new ClientesBll();
                String res;
                // The consent update result is compared as text. A bool prints as "True", so any
                // other result is treated as consent not accepted.
                res = clientebll.UpdateClienteConsentimiento(sObject.IdentificacionUsuario, sObject.cdgimnasio, DateTime.Now).ToString();
                if (res == "True")
                {
                    PasosRegistroBll pasosb = new PasosRegistroBll();
                    // Step 4 is stored with the enrollment page URL, carrying the same id query
                    // value, so the registration flow can resume from that page.
                    pasosb.InsertarPaso(sObject.Usuario, sObject.cdgimnasio, 4, "~/Autoregistro/Enrolamiento.aspx?id=" + Request["id"]);
                }
                else
                {
                    throw new Exception("Por favor acepte el consentimiento informado");
                }
            }
            catch (Exception oEx)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(oEx.Message, 2);
            }
        }
        /// <summary>
        /// Books the slot that the calendar stored in session. The order is: require a selection,
        /// require a current plan for fully registered clients, insert through reservarCitaV2,
        /// re-read the stored appointment, email the client, then advance registration or confirm
        /// on screen. Any failure resets the specialty list and shows the error.
        /// </summary>
        protected void btn_ReservarCita_Click(object sender, EventArgs e)
        {
            Solnotra.NorriVo.AppCode.Funciones OFunciones = new Solnotra.NorriVo.AppCode.Funciones();
            try
            {
                ObjSession sObject = new ObjSession();
                sObject = (ObjSession)Session["Cliente"];
                // The cast gives null when the key is missing or holds another type, and both
                // cases are reported as no selection made.
                DatosCita oDatosCita = Session["ReservaCita"] as DatosCita;
                if (oDatosCita == null)
                    throw new Exception("Por favor seleccione una cita en el calendario.");
                DataTable Dt = new DataTable("Cita");

                //aqui repetimos la lógica de validación anterior, pero no pasamos por el calendario
                if (sObject.terminoRegistro(sObject.Usuario, sObject.cdgimnasio))
                {
                    // Only fully registered clients are checked here. Booking needs the state text
                    // to be exactly "PLAN VIGENTE".
                    var estadoActual = OFunciones.consultarEstadoActual(sObject.IdentificacionUsuario, sObject.cdgimnasio);

                    //si es diferente de plan vigente no le dejo reservar
                    if (estadoActual != "PLAN VIGENTE")
                        throw new Exception("No se podrá reservar la cita médica debido a que usted no posee un plan vigente. Lo invitamos a comprar un plan.");
                }

                Dt = new DataTable("Cita");


                // CONTROL DOCTOR
                string action = (reservarCitaV2(sObject.IdentificacionUsuario, sObject.cdgimnasio, sObject.IdSucursal, txtIDProfesional.Value.ToString(), oDatosCita.Fecha, oDatosCita.HoraInicio.ToString(), oDatosCita.HoraFin.ToString(), Convert.ToInt32(ddl_Profesional.SelectedValue))) ? "OK" : "Error al reservar la cita.";
                

                // reservarCitaV2 either returns true or throws its own message, so the generic
                // text is used only on a false result. The specialty comes from
                // ddl_Profesional.SelectedValue through Convert.ToInt32, so leaving the
                // "SELECCIONE" placeholder selected throws a format error that the catch displays.
                if (action != "OK")
                    throw new Exception(action);


                Dt = new DataTable("Cita");
                // The newest pending appointment is re-read from storage, so the email uses the
                // saved values. Null means the client was not found or has no pending appointment.
                Dt = ConsultarUltimaCitaPaciente(sObject.IdentificacionUsuario, sObject.cdgimnasio, sObject.IdSucursal);
                if (Dt == null)
                    throw new Exception("Por favor reserve una cita médica.");

                // The column names, including "HoraIncioCita", must match the data source exactly.
                DateTime FechaCita = Convert.ToDateTime(Dt.Rows[0]["FechaCita"]);
                string HoraInicio = Dt.Rows[0]["HoraIncioCita"].ToString();
                string HoraFin = Dt.Rows[0]["HoraFinCita"].ToString();
                string Nombre = Dt.Rows[0]["NombresMedico"].ToString();

                EnvioMail oMail = new EnvioMail();

                
                // A missing PacienteRiesgo flag counts as not high-risk and sends the standard
                // email. High-risk clients get a different body that also includes the gym's block
                // type.
                if (!Convert.ToBoolean(Session["PacienteRiesgo"] == null ? false : Session["PacienteRiesgo"]))
                    oMail.Enviar_Correo_Desde_Gimnasio(sObject.cdgimnasio, sObject.CorreoUsuario, sObject.NombreGimnasio + " - Cita Médica Reservada ", oMail.Cuerpo_Correo_ReservaCita(sObject.NombreUsuario, sObject.CorreoUsuario, Nombre, FechaCita, sObject.cdgimnasio));
                else
                {
                    ConfiguracionIngresoBll oCfg = new ConfiguracionIngresoBll(sObject.cdgimnasio);
                    var ocfg = oCfg.GetConfiguracion(sObject.cdgimnasio);

                    int tipoBloqueo = 0;
                    // The block type stays 0 when the gym has no entry configuration.
                    if (ocfg != null) tipoBloqueo = Convert.ToInt32(ocfg.intentradas_sincita_bloqueoing);

                    oMail.Enviar_Correo_Desde_Gimnasio(sObject.cdgimnasio, sObject.CorreoUsuario, sObject.NombreGimnasio + " - Cita Médica Reservada ", oMail.Cuerpo_Correo_ReservaCitaAltoRiesgo(sObject.NombreUsuario, sObject.CorreoUsuario, Nombre, FechaCita, tipoBloqueo, sObject.cdgimnasio));
                }






                // While registration is unfinished, the selected plan's start date is moved to the
                // appointment date and step 4 is recorded. Fully registered clients instead see a
                // confirmation and a reset list.
                if (!sObject.terminoRegistro(sObject.Usuario, sObject.cdgimnasio))
                {

                    //hay que validar si necesito posponer la fecha de inicio
                    if (Session["Plan_Seleccionado"] != null)
                    {
                        ObjSession sObject2 = new ObjSession();
                        sObject2 = (ObjSession)Session["Plan_Seleccionado"];
                        sObject2.FechaInicio = FechaCita;
                        Session["Plan_Seleccionado"] = sObject2;
                    }


                    PasosRegistroBll pasosb = new PasosRegistroBll();
                    pasosb.InsertarPaso(sObject.Usuario, sObject.cdgimnasio, 4, "~/Autoregistro/Enrolamiento.aspx?id=" + Request["id"]);
                }
                else
                {
                    ddl_Profesional.SelectedIndex = 0;
                    // Adding each TimeSpan to today's date allows 12-hour formatting. For example,
                    // 14:30 becomes "02:30" followed by the culture's PM designator.
                    lblMensaje.Text = OFunciones.Mostrar_Mensaje("Cita reservada con éxito para el día: " + oDatosCita.Fecha.ToShortDateString() + " de " + DateTime.Today.Add(oDatosCita.HoraInicio).ToString("hh:mm tt") + " a " + DateTime.Today.Add(oDatosCita.HoraFin).ToString("hh:mm tt"), 1);
                }

            }
            catch (Exception ex)
            {
                lblMensaje.Text = OFunciones.Mostrar_Mensaje(ex.Message, 2);
                // Index 0 is the placeholder that cargarProfesionales puts at the top, so the user
                // must pick a specialty again.
                ddl_Profesional.SelectedIndex = 0;
            }
        }
      
        /// <summary>
        /// Accepts only a non-empty, parseable start date between today and one month ahead, both
        /// ends included. The upper bound is the same day number next month, and AddMonths moves it
        /// to the month's last day when that day does not exist.
        /// </summary>
        private void validarFecha() 
        {
            Solnotra.NorriVo.AppCode.Funciones OFuncionesG = new Solnotra.NorriVo.AppCode.Funciones();
            try
            {
                if (string.IsNullOrEmpty(txt_Fecha.Text)) { throw new Exception("Por favor ingrese la fecha de inicio"); }
                if (!OFuncionesG.IsDateTime(txt_Fecha.Text)) { throw new Exception("Por favor ingrese una fecha valida."); }

                DateTime fechaInicio = Convert.ToDateTime(txt_Fecha.Text).Date;
                if (fechaInicio < DateTime.Now.Date) { throw new Exception("Por favor seleccione una fecha mayor o igual al día de hoy"); }

                if (fechaInicio > DateTime.Now.Date.AddMonths(1)) { throw new Exception("Solo se permite posponer la fecha de inicio máximo un mes"); }
            }
            catch (Exception OEx)
            {
                // Focus is set on the date box before rethrowing, so the caller's catch shows the
                // message while the field is active.
                txt_Fecha.Focus();
                throw OEx;
            }
        }
        /// <summary>
        /// Fills ddl_Profesional with specialties, not individual people. A specialty is kept only
        /// when the client's branch has bookable slots for it, judged with the same high-risk
        /// agenda rule that the calendar uses.
        /// </summary>
        private void cargarProfesionales(bool altoRiesgo)
        {
            ObjSession sObject = new ObjSession();
            sObject = (ObjSession)Session["Cliente"];

            EspecialidadesBll ProfesionalesBll = new EspecialidadesBll(sObject.cdgimnasio);



            List<tblEspecialidades> DtP = ProfesionalesBll.listarEspecialidades(sObject.cdgimnasio);



            //validate if client can see high risk agenda
            bool blnShowHighRiskAgenda = AgendaBll.showHighRiskAgenda(sObject.cdgimnasio, sObject.IdentificacionUsuario);

            // The high-risk agenda decision is made once per client before the loop and reused for
            // every specialty.
            foreach (var item in DtP)
            {
                //if specialty has available appointments
                bool blnSpecialtyHasAvailableAppointments = false;
                blnSpecialtyHasAvailableAppointments = obtenerSiTieneCitasDisponibles(sObject.cdgimnasio, sObject.IdSucursal, item.intPkEspecialidad.ToString().Trim(), blnShowHighRiskAgenda);
                if (blnSpecialtyHasAvailableAppointments)
                {
                    // Inserting at index 0 reverses the source order. Specialties A, B, C end up
                    // as C, B, A, and then the placeholder goes above them.
                    ddl_Profesional.Items.Insert(0, new ListItem(item.strDescripcion, item.intPkEspecialidad.ToString()));
                }
            }


            // The placeholder keeps the value "SELECCIONE" in both cases. Only its text changes to
            // tell the client that no appointments are available.
            if (ddl_Profesional.Items.Count > 0)
            {
                ddl_Profesional.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            }
            else
            {
                ddl_Profesional.Items.Insert(0, new ListItem("NO HAY CITAS DISPONIBLES", "SELECCIONE"));
            }
            ddl_Profesional.DataBind();
        }
        /// <summary>
        /// True only when the client's state text is exactly "SIN PLAN". The session is read
        /// through HttpContext.Current, so this also works on a page instance created outside the
        /// page lifecycle, as cargarCalendario does.
        /// </summary>
        private bool ValidarNuevoUsuario()
        {
            Solnotra.NorriVo.AppCode.Funciones OFuncionesG = new Solnotra.NorriVo.AppCode.Funciones();
            ObjSession sObject = new ObjSession();
            sObject = (ObjSession)HttpContext.Current.Session["Cliente"];

            string estadoActual = OFuncionesG.consultarEstadoActual(sObject.IdentificacionUsuario, sObject.cdgimnasio);

            if (estadoActual == "SIN PLAN")
            {
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Booking with checks against every pending appointment of the branch: no past dates, no
        /// overlap with another slot on the same day, no open appointment of this patient, and no
        /// repeat of the same professional and start time. It returns true or throws with the
        /// reason.
        /// </summary>
        private bool reservarCita(string Identificacion, int IdEmpresa, int IdSucursal, string IdProfesional, DateTime FechaCita, string pHoraInicio, string pHoraFin, int idEspecialidad)
        {
            TimeSpan HoraInicio = TimeSpan.Parse(pHoraInicio);
            TimeSpan HoraFin = TimeSpan.Parse(pHoraFin);

            // The round trip through the short date string gives today's midnight, so same-day
            // bookings are accepted.
            if (FechaCita < Convert.ToDateTime(DateTime.Now.ToShortDateString())) { throw new Exception("No se pueden reservar citas del pasado."); }


            ClientesBll clientesb = new ClientesBll();
            gim_clientes cliente = new gim_clientes();
            cliente = clientesb.GetClienteByIdentificacionYGym(Identificacion, IdEmpresa);
            if (cliente == null) { throw new Exception("No se encontró el paciente para reservar la cita. No se puede continuar el proceso."); }

            DataTable DtC = new DataTable();
            // Loads the pending appointments of the whole branch, not just this patient's, so the
            // overlap check covers every booking.
            DtC = ConsultarCitasPendientes(IdEmpresa, IdSucursal);
            if (DtC != null)
            {
                if (DtC.Rows.Count > 0)
                {
                    foreach (DataRow ItemC in DtC.Rows)
                    {
                        TimeSpan HoraInicioP = TimeSpan.Parse(ItemC["HoraIncioCita"].ToString());
                        TimeSpan HoraFinP = TimeSpan.Parse(ItemC["HoraFinCita"].ToString());



                        if (FechaCita.ToShortDateString() == Convert.ToDateTime(ItemC["FechaCita"]).ToShortDateString())
                        {
                            // Rejects a new slot that crosses the start or end of an existing one.
                            // With an existing 10:00–11:00 booking, a new 09:30–10:30 slot starts
                            // before 10:00 and ends after it, so it is refused.
                            if ((HoraInicio < HoraInicioP && HoraFin > HoraInicioP) || ((HoraInicio < HoraFinP && HoraFin > HoraFinP)))
                                throw new Exception("Ya existe una cita reservada en este horario y se cruzaría con otra. Por favor elija otra cita.");
                        }


                        var fecha = Convert.ToDateTime(ItemC["FechaCita"]).Date;
                        if (cliente.cli_identifi == ItemC["IdPaciente"].ToString())
                        {
                            bool blnAllowVisitWithNotAttendedAppointment = false;
                            DateTime fecSearchByAnterior;
                            // The gym setting decides how far back the patient's open appointments
                            // count. When it is enabled, only appointments starting from now on
                            // block the booking. Otherwise the threshold is DateTime.MinValue, so
                            // an old appointment that was never attended or cancelled also blocks.
                            blnAllowVisitWithNotAttendedAppointment = PermiteReservaConVencidaSinAsistir();
                            if (blnAllowVisitWithNotAttendedAppointment)
                                fecSearchByAnterior = DateTime.Now;
                            else
                                fecSearchByAnterior = DateTime.MinValue;

                            DateTime fecValidate = Convert.ToDateTime(fecha.ToShortDateString() + " " + HoraInicioP.ToString());
                            if (fecValidate >= fecSearchByAnterior)
                            {
                                if (!Convert.ToBoolean(ItemC["Atendida"]) && !Convert.ToBoolean(ItemC["Cancelada"]))
                                {
                                    
                                    TimeSpan HoraInicio1 = TimeSpan.Parse(ItemC["HoraIncioCita"].ToString());
                                    var Hd = DateTime.Today.Add(HoraInicio1);
                                    var xHoraInicio1 = Hd.ToString("hh:mm tt");
                                    TimeSpan HoraFin1 = TimeSpan.Parse(ItemC["HoraFinCita"].ToString());
                                    var Hff = DateTime.Today.Add(HoraFin1);
                                    var xHoraFin1 = Hff.ToString("hh:mm tt");

                                    //Formato 12 HORAS
                                    throw new Exception("Usted ya posee una reserva para el día " + Convert.ToDateTime(ItemC["FechaCita"]).ToShortDateString() + " desde las " + xHoraInicio1 + " hasta las " + xHoraFin1);
                                }
                            }

                            // The same professional at the same date and start time counts as a
                            // duplicate, even when the earlier appointment was attended or
                            // cancelled.
                            if (IdProfesional == ItemC["IdProfesional"].ToString())
                            {
                                if (fecha == FechaCita.Date && HoraInicioP == HoraInicio) { throw new Exception("La cita ya se encuentra reservada, por favor elige otra."); }
                            }

                        }
                    }
                }
            }
            // The record starts as neither attended nor cancelled, and the creator field holds the
            // professional id. A failed save throws, so the method never returns false.
            CitasBll citasb = new CitasBll(IdEmpresa);
            tblCitas cita = new tblCitas();
            cita.bitAtendida = false;
            cita.bitCancelada = false;
            cita.datFechaCita = FechaCita;
            cita.timHoraFinalCita = HoraFin;
            cita.timHoraInicialCita = HoraInicio;
            cita.intEmpresa = IdEmpresa;
            cita.strIdentificacionPaciente = cliente.cli_identifi;
            cita.strIdentificacionEmpleado = IdProfesional.ToString();
            cita.intIdSucursal = IdSucursal;
            cita.datFechaCreacion = DateTime.Now;
            cita.strUsuarioCreacion = IdProfesional.ToString();
            if (citasb.GuardarCitaListadoAR(cita))
            { return true; }
            else
                throw new Exception("Ocurrió un error al reservar su cita. Por favor intente nuevamente.");
        }
        /// <summary>
        /// Booking path used by the reserve button. It checks that the client exists, applies any
        /// active no-show or scheduled block for this specialty, requires complete patient data,
        /// and refuses a pending appointment with the same specialty, date and start time. Then it
        /// inserts the appointment. It returns true or throws with a message for the client.
        /// </summary>
        private bool reservarCitaV2(string Identificacion, int IdEmpresa, int IdSucursal, string IdProfesional, DateTime FechaCita, string pHoraInicio, string pHoraFin, int idEspecialidad)
        {
            ObjSession sObject = new ObjSession();
            sObject = (ObjSession)Session["Cliente"];

            CitasBll citasb = new CitasBll(IdEmpresa);
            tblCitas cita = new tblCitas();

            ClientesBll clientesb = new ClientesBll();
            gim_clientes cliente = new gim_clientes();
            cliente = clientesb.GetClienteByIdentificacionYGym(Identificacion, IdEmpresa);
            if (cliente == null) { throw new Exception("Error, El cliente no existe"); }

            
            bool blnLockedAppointment = false;
            int maxArrivedNotAttended = 0;
            // lockedByNotAttendance is nullable, and null is treated the same as not locked.
            if (cliente.lockedByNotAttendance != null)
            {
                blnLockedAppointment = (bool)cliente.lockedByNotAttendance;
                if (blnLockedAppointment)
                {
                    BloquearCitasBll objBloqueoBLL = new BloquearCitasBll(IdEmpresa);
                    List<gim_bloqueo_citas> LstBloqueo = new List<gim_bloqueo_citas>();
                    
                    LstBloqueo = objBloqueoBLL.ListLockappointmentActDateSpeciality(IdEmpresa, Identificacion, idEspecialidad);
                    if (LstBloqueo.Count > 0)
                    {
                        foreach (gim_bloqueo_citas oFila in LstBloqueo)
                        {
                            DateTime fechaAct = DateTime.Now;
                            // A block without a date keeps FBloqueo equal to the current time,
                            // which is never later than fechaAct, so it is not treated as active.
                            // A block dated later than now stops the booking, and
                            // bitbloqueardiasdef chooses which reason is shown.
                            DateTime FBloqueo = DateTime.Now;
                            if (oFila.fecha_bloqueo != null)
                            {
                                FBloqueo = Convert.ToDateTime(oFila.fecha_bloqueo);
                            }
                            if (FBloqueo > fechaAct)
                            {
                                //fecha de bloqueo activa
                                if (oFila.bitbloqueardiasdef)
                                {
                                    throw new Exception("El usuario se encuentra bloqueado para reservar citas hasta " + FBloqueo.ToString("dd/MM/yyyy") + ", debido a los días definidos para la próxima cita");
                                }
                                else
                                {
                                    throw new Exception("El usuario se encuentra bloqueado para reservar citas hasta el  " + FBloqueo.ToString("dd/MM/yyyy") + ", debido a que no asistió a la última cita programada");
                                }
                            }
                        }
                    }
                }
            }


                DataTable DtCli = new DataTable();
            // The strict patient query returns no rows when required patient data is missing,
            // which is reported as corrupt client information.
            DtCli = clientesb.consultarInformacionPacienteEstricto(IdEmpresa, Identificacion);
            if (DtCli.Rows.Count == 0)
                throw new Exception("Error, El cliente tiene información corrupta. Por favor actualizar los datos del cliente");

            // The caller passes TimeSpan text such as "14:30:00". Convert.ToDateTime reads it as
            // today at that time, and TimeOfDay brings back the same time of day for the
            // pending-appointment lookup.
            DateTime conHI = Convert.ToDateTime(pHoraInicio);
            TimeSpan cHoraInicio = TimeSpan.Parse(conHI.TimeOfDay.ToString());
            // A non-null result means the patient already has a pending appointment for this
            // specialty, date and start time.
            cita = citasb.consultarCitaPendiente5(IdEmpresa, Identificacion, idEspecialidad, FechaCita, cHoraInicio);
            if (cita != null)
            {
                var confHInicio = DateTime.Today.Add(cHoraInicio);
                var sHoraInicio = confHInicio.ToString("hh:mm tt");

                throw new Exception("Error, El paciente con identificación " + cita.strIdentificacionPaciente + " - " + cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido + " tiene una cita pendiente para el dia " + cita.datFechaCita.ToShortDateString() + " a las " + sHoraInicio);

            }

            DateTime FHoraInicio = Convert.ToDateTime(pHoraInicio);
            DateTime FHoraFin = Convert.ToDateTime(pHoraFin);

            // A new record is built for the insert. It is marked active, and it stores the
            // client's name from session as the creator.
            cita = new tblCitas();
            cita.strIdentificacionPaciente = Identificacion;
            cita.strIdentificacionEmpleado = IdProfesional;
            cita.datFechaCita = FechaCita;
            cita.timHoraInicialCita = FHoraInicio.TimeOfDay;
            cita.timHoraFinalCita = FHoraFin.TimeOfDay;
            cita.bitCancelada = false;
            cita.bitAtendida = false;
            cita.bitActivo = true;
            cita.intEmpresa = IdEmpresa;
            cita.intIdSucursal = IdSucursal;            
            cita.strUsuarioCreacion = sObject.NombreUsuario;
            cita.datFechaCreacion = DateTime.Now;

            citasb.insertarCita(cita);


            return true;
        }
        /// <summary>
        /// Returns every pending appointment of the branch, as provided by the AR query of the
        /// business layer.
        /// </summary>
        public DataTable ConsultarCitasPendientes(int idEmpresa, int idSucursal)
        {
            CitasBll cb = new CitasBll(idEmpresa);
            DataTable Dt = new DataTable();
            Dt = cb.ConsultarCitasPendientesAR(idSucursal, idEmpresa);
            return Dt;
        }
        /// <summary>
        /// Returns null both when the client is not found and when there is no pending appointment,
        /// and the reserve handler treats either case as nothing booked.
        /// </summary>
        public DataTable ConsultarUltimaCitaPaciente(string identificacion, int idEmpresa, int idSucursal)
        {
            CitasBll cb = new CitasBll(idEmpresa);
            ClientesBll clientesb = new ClientesBll();
            gim_clientes cliente = new gim_clientes();
            cliente = clientesb.GetClienteByIdentificacionYGym(identificacion, idEmpresa);
            if (cliente != null)
            {



                DataTable Dt = cb.ConsultarUltimaCitaPendienteAR(cliente.cli_identifi, idEmpresa, idSucursal);
                if (Dt.Rows.Count > 0)
                {


                    return Dt;
                }
                else
                    return null;
            }
            else return null;
        }
        /// <summary>
        /// Returns the company's professionals from the business layer, filtered by the risk flag.
        /// </summary>
        public DataTable obtenerProfesionales(int IdEmpresa, int IdSucursal, bool Riesgo)
        {
            EmpleadosBll EmpleadosB = new EmpleadosBll(IdEmpresa);
            DataTable DtP = new DataTable();
            DtP = EmpleadosB.CargarListaProfesionalesRiezgoAR(IdEmpresa, Riesgo);
            return DtP;



        }
        /// <summary>
        /// Static so the page's web methods can call it without a page instance. The high-risk
        /// agenda rule picks which schedule query runs. The resulting list is turned into a
        /// DataTable named "Citas", whose title, start, url, end, allDay and profesorP columns
        /// cargarCalendario reads.
        /// </summary>
        public static DataTable obtenerCitasDisponibles(int IdEmpresa, int IdSucursal, string IdProfesional, string idClient)
        {
            EmpleadosBll EmpleadosB = new EmpleadosBll(IdEmpresa);
            List<CalendarEvents> lstHorario = new List<CalendarEvents>();

            bool showHighRiskAgenda = AgendaBll.showHighRiskAgenda(IdEmpresa, idClient);

            if (showHighRiskAgenda)
                lstHorario = EmpleadosB.consultarHorariosProfesionReserva(IdEmpresa, IdSucursal, IdProfesional);
            else
                lstHorario = EmpleadosB.consultarHorariosProfesionReservaSinAltoRiesgo(IdEmpresa, IdSucursal, IdProfesional);

            FuncionesGenerales funcionG = new FuncionesGenerales();
            DataTable Dtp = new DataTable();

            Dtp = funcionG.LINQToDataTable(lstHorario);

            Dtp.TableName = "Citas";
            return Dtp;
        }
        /// <summary>
        /// Same agenda rule as obtenerCitasDisponibles, but it only asks whether any slot exists.
        /// The caller supplies the precomputed high-risk decision so it is not looked up again for
        /// each specialty.
        /// </summary>
        public static bool obtenerSiTieneCitasDisponibles(int IdEmpresa, int IdSucursal, string IdProfesional, bool blnShowHighRiskAgenda)
        {
            EmpleadosBll EmpleadosB = new EmpleadosBll(IdEmpresa);
            bool valReturn = false;


            if (blnShowHighRiskAgenda)
                valReturn = EmpleadosB.consultarHorariosProfesionReserva2(IdEmpresa, IdSucursal, IdProfesional);
            else
                valReturn = EmpleadosB.hayHorariosProfesionReservaSinAltoRiesgo(IdEmpresa, IdSucursal, IdProfesional);

            return valReturn;
        }

        /// <summary>
        /// Reads the gym's setting that allows booking while an earlier appointment passed
        /// unattended. No gym row or an empty value, which includes a database null printed as
        /// text, gives false. Otherwise the text "True" or "False" is converted.
        /// </summary>
        private bool PermiteReservaConVencidaSinAsistir()
        {
            ObjSession sObject = new ObjSession();
            sObject = (ObjSession)Session["Cliente"];
            DataTable LstG = new DataTable();
            GimnasiosBll objGimBLL = new GimnasiosBll(sObject.cdgimnasio);
            LstG = objGimBLL.consultarGimnasioDatos(sObject.cdgimnasio);
            if (LstG.Rows.Count > 0)
            {
                bool valReturn = false;

                // An empty cell maps to false before Convert.ToBoolean, which would otherwise fail
                // on an empty string.
                valReturn = (LstG.Rows[0]["gim_bitPermitirReservaConVencidaSinAsistir"].ToString() == "") ? false : Convert.ToBoolean(LstG.Rows[0]["gim_bitPermitirReservaConVencidaSinAsistir"].ToString());
                return valReturn;
            }
            else
                return false;
        }

        /// <summary>
        /// Page method called from client script to fill the calendar for one specialty. It returns
        /// every free slot. For a client without a plan, it drops slots whose date is before the
        /// chosen start date.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Helpers.CalendarEvents> cargarCalendario(string IdProfesional, DateTime fechaInicioP)
        {
            ObjSession sObject = new ObjSession();
            sObject = (ObjSession)HttpContext.Current.Session["Cliente"];

            ObjSession sObject2 = new ObjSession();
            if ((ObjSession)HttpContext.Current.Session["Plan_Seleccionado"] == null)
                sObject2.FechaInicio = fechaInicioP;
            else
                sObject2 = (ObjSession)HttpContext.Current.Session["Plan_Seleccionado"];


            System.Data.DataTable Dt = new DataTable();
            Dt = Cliente_CitasMedicas_ReservarCita.obtenerCitasDisponibles(sObject.cdgimnasio, sObject.IdSucursal, IdProfesional.Trim(), sObject.IdentificacionUsuario);

            bool termino = false;
            termino = sObject.terminoRegistro(sObject.Usuario, sObject.cdgimnasio);


            List<CalendarEvents> lstEven = new List<CalendarEvents>();
            // A new page instance is created only to call ValidarNuevoUsuario, which reads the
            // session through HttpContext.Current and not through the instance.
            Cliente_CitasMedicas_ReservarCita objReservarCita = new Cliente_CitasMedicas_ReservarCita();
            bool esNuevoUsuario = false;
            if (objReservarCita.ValidarNuevoUsuario()) esNuevoUsuario = true;

            foreach (System.Data.DataRow Item in Dt.Rows)
            {
                CalendarEvents ediaEvent = new CalendarEvents();
                ediaEvent.title = Item["title"].ToString();
                ediaEvent.start = Item["start"].ToString();
                ediaEvent.url = Item["url"].ToString();
                ediaEvent.end = Item["end"].ToString();
                ediaEvent.allDay = Convert.ToBoolean(Item["allDay"]);
                ediaEvent.profesorP = Item["profesorP"].ToString();

                if (esNuevoUsuario)
                {
                    // Only dates are compared. With a start date on day 15, a slot on day 14 is
                    // dropped, and any slot on day 15 is kept, whatever its hour.
                    if(Convert.ToDateTime(Item["start"]).Date >= fechaInicioP.Date)
                        lstEven.Add(ediaEvent);
                }else
                    lstEven.Add(ediaEvent);
                
            }

            


            return lstEven;
        }

        /// <summary>
        /// Builds a DatosCita from the calendar strings and stores it in Session["ReservaCita"].
        /// Only the time of day is kept from the start and end values.
        /// </summary>
        public void CalendarioCitas(string Fecha, string HoraInicio, string HoraFin)
        {
            DateTime HoraInicioD = Convert.ToDateTime(HoraInicio);
            DateTime HoraFinD = Convert.ToDateTime(HoraFin);

            DatosCita oDatosCita = new DatosCita();
            oDatosCita.Fecha = Convert.ToDateTime(Fecha);
            oDatosCita.HoraInicio = HoraInicioD.TimeOfDay;
            oDatosCita.HoraFin = HoraFinD.TimeOfDay;

            Session["ReservaCita"] = oDatosCita;
        }

        /// <summary>
        /// Page method that stores the slot chosen in the calendar. It returns false, without
        /// storing anything, when the gym's LimitAssingTime window before the appointment has
        /// already started. For example, with a limit of 120 minutes and an appointment at 15:00,
        /// the cutoff is 13:00, so a request at 13:05 is refused. A limit of 0 or less disables the
        /// check.
        /// </summary>
        [WebMethod]
        public static bool AsignarSeleccionCalendario(string Fecha, string HoraInicio, string HoraFin, string FechaCita)
        {
            ObjSession sObject = new ObjSession();
            sObject = (ObjSession)HttpContext.Current.Session["Cliente"];
            ConfiguracionBll cnf = new ConfiguracionBll();
            tblConfiguracion Ocg = cnf.GetConfiguration(sObject.cdgimnasio);
            DateTime HoraInicioD = Convert.ToDateTime(HoraInicio);
            DateTime HoraFinD = Convert.ToDateTime(HoraFin);
            DateTime FechaCitaD = Convert.ToDateTime(FechaCita);

            //Validamos si no tiene mas tiempo para reservarla, cancelarla o modificarla
            int LimitAssingTime = Convert.ToInt32(Ocg.LimitAssingTime);
            // Subtracting the minutes from FechaCita sets the latest moment at which the slot can
            // still be taken.
            DateTime FechaLimite = Convert.ToDateTime(FechaCitaD.AddMinutes(LimitAssingTime * -1));
            DateTime Fechaahora = DateTime.Now;
            bool TermiRegis = true;
            if (LimitAssingTime > 0 && Fechaahora > FechaLimite)
            {
                TermiRegis = false;
            }
            else
            {
                //hacemos el calendario
                DatosCita oDatosCita = new DatosCita();
                oDatosCita.Fecha = Convert.ToDateTime(Fecha);
                oDatosCita.HoraInicio = HoraInicioD.TimeOfDay;
                oDatosCita.HoraFin = HoraFinD.TimeOfDay;



                Cliente_CitasMedicas_ReservarCita tb = new Cliente_CitasMedicas_ReservarCita();
                tb.CalendarioCitas(Fecha, HoraInicio, HoraFin);

                // The selection is written to the current request's session here, which the
                // reserve button then reads as DatosCita.
                HttpContext.Current.Session["ReservaCita"] = oDatosCita;
                TermiRegis = true;
            }
            return TermiRegis;
        }
        private static string stFecha;
        private static string stHoraInicio;
        private static string stHoraFin;
        /// <summary>
        /// With a client session, it opens the informed consent page without aborting the request.
        /// Without one, it ends the request and goes to the client home page, passing the same id
        /// in both cases.
        /// </summary>
        protected void VerCon_Click(object sender, EventArgs e)
        {
            if (Session["cliente"] != null)
            {
                Response.Redirect(this.ResolveUrl("~/Autoregistro/ConsentimientoInformado.aspx?id=" + Request["id"]), false);
            }
            else
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/Principal.aspx?id=" + Request["id"]), true);
        }
    }
}
