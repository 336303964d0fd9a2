/*
 * Lets a signed-in client pick a professional and a calendar slot, then book a medical
 * appointment. Page_Load requires the "Cliente" session object, checks that the client exists,
 * stores high-risk and adult flags in session, and binds the professionals matching those flags.
 * Client script then calls cargarCalendario for the chosen professional's open slots, and
 * asignarSeleccionCalendario to park the picked slot in Session["ReservaCita"].
 * btn_ReservarCita_Click needs that slot; it checks plan status and the spacing between
 * appointments, lets reservarCita test for clashes and save, and then emails the client. The steps
 * share the session keys "Cliente", "PacienteRiesgo", "PacienteMayorEdad", "Plan_Seleccionado" and
 * "ReservaCita", so Page_Load must run before the button handler.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using EnvioMail = Solnotra.NorriVo.AppCode.EnvioMail;
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Policy;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente
{
    public partial class ReservarCitaMedica : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones objFunc = new Funciones();

            try
            {
                // Clears any message left from an earlier postback, so only this request's outcome
                // is shown.
                lblMensaje.Text   = "";
                if (Session["Cliente"] == null)
                {
                    // Redirect with false does not end the response, so the return is what stops
                    // the handler.
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                ObjSession obs = new ObjSession();
                obs = (ObjSession)Session["Cliente"];

                if (!this.IsPostBack)
                {
                    bool terminoRegistro = false;

                    terminoRegistro = true;

                    // Writes the flag into the hidden input as "True" or "False" so it is rendered
                    // with the page.
                    txtTeminoRegistro.Value = terminoRegistro.ToString();
                    if (!terminoRegistro)
                    {
                        //valido si hay un paso de registro pendiente
                        if (obs.redireccionarAlPasoRegistro(obs.Usuario, obs.cdgimnasio, HttpContext.Current.Request.Url.AbsolutePath))
                            return;
                    }

                    //consulto los datos del paciente y su condicion de riesgo
                    if (!objFunc.existeCliente_SYLATO(obs.IdentificacionUsuario, obs.cdgimnasio))
                    {
                        // Raised before any table lookup that reads row 0; the catch below turns
                        // it into the on-screen message.
                        throw new Exception("El cliente no existe en MSW, por favor contacte su gimnasio");
                    }

                    DataTable dtCliente = new DataTable();
                    var clienteBLL = new ClientesBll();
                    dtCliente = clienteBLL.GetClientesByGymAR(obs.IdentificacionUsuario, obs.cdgimnasio);

                    // The risk flag is read from the first row only; an empty table throws here,
                    // and the error is shown through the catch.
                    Session["PacienteRiesgo"] = Convert.ToBoolean(dtCliente.Rows[0]["AltoRiesgo"]);
                    // Age in days is divided by 365 and must exceed 18: for example, 6600 days
                    // gives about 18.08 and counts as adult, while 6570 days gives exactly 18 and
                    // does not.
                    Session["PacienteMayorEdad"] = (DateTime.Now.Date - Convert.ToDateTime(dtCliente.Rows[0]["FechaNacim"].ToString()).Date).TotalDays / 365 > 18;
                    if (!terminoRegistro)
                    {
                        divPasos.Visible = true;

                        //Si el cliente es de riesgo --> cargo el calendario para que reserve la cita directamente, además cargo los profesionales y asigno la fecha seleccionada
                        if (Convert.ToBoolean(Session["PacienteRiesgo"]))
                        {
                            // High-risk clients skip the consent panel and go straight to the
                            // calendar and the professional list.
                            div_Calendario.Visible = true;
                            div_Consentimiento.Visible = false;

                            //si viene de la seleccion del plan:
                            if (Session["Plan_Seleccionado"] != null)
                            {
                                div1.Visible = false;
                                //cargo el calendario con la fecha
                                ObjSession _obs = new ObjSession();
                                _obs = (ObjSession)Session["Plan_Seleccionado"];
                                txt_Fecha.Text = _obs.FechaInicio.ToString("yyyy-MM-dd");
                            }
                            else
                            {
                                //si es empresarial no mostrar la fecha
                                //si al sucursal esta en preapertura se carga bloqueado debido a la fecha
                                if (obs.EsBeneficiarioEmpresa || objFunc.sucursalEnPreapertura(obs.IdSucursal, obs.cdgimnasio))
                                {
                                    div1.Visible = false;
                                }
                                else
                                {
                                    div1.Visible = true;
                                }

                            }

                            if (Convert.ToBoolean(Session["PacienteRiesgo"]) && Convert.ToBoolean(Session["PacienteMayorEdad"]))
                                cargarProfesionales(true);
                            else
                                cargarProfesionales(false);


                        }
                        else
                        {
                            // Clients not at risk see the consent panel instead of the calendar.
                            div_Calendario.Visible = false;
                            div_Consentimiento.Visible = true;
                            subtitulo.Visible = false;
                            //se muestra el div de asignacion de la fecha de inicio
                            //se esconde el div de fecha de inicio si el plan es empresarial
                            if (obs.EsBeneficiarioEmpresa || objFunc.sucursalEnPreapertura(obs.IdSucursal, obs.cdgimnasio))
                                div_FechaInicio.Visible = false;
                            else
                                div_FechaInicio.Visible = true;
                            if (Session["Plan_Seleccionado"] == null)
                            {
                                ObjSession _obs = new ObjSession();
                                _obs = (ObjSession)Session["Plan_Seleccionado"];
                                if (txt_Fecha.Text.Length > 0)
                                {
                                    _obs.FechaInicio = Convert.ToDateTime(txt_Fecha.Text);
                                }
                            }
                        }

                    }
                    else
                    {
                        //cargo los profesionales validando si es de alto riesgo
                        if (Convert.ToBoolean(Session["PacienteRiesgo"]) && Convert.ToBoolean(Session["PacienteMayorEdad"]))
                            cargarProfesionales(true);
                        else
                        {
                            // Minors and clients without the risk flag both get the non-risk list;
                            // only an adult high-risk client gets the risk list.
                            cargarProfesionales(false);
                        }

                        // The attendance block is shown to high-risk clients and to minors, and
                        // hidden only for adults who are not at risk.
                        if (Convert.ToBoolean(Session["PacienteRiesgo"]) || !Convert.ToBoolean(Session["PacienteMayorEdad"]))
                            divAsistir.Visible = true;
                        else
                            divAsistir.Visible = false;

                        //escondo el div de fecha de inicio
                        div1.Visible = false;
                        // Sets the heading and hides the registration steps, so the page shows
                        // only the calendar and the professional picker.
                        lbl_Titulo.Text = "RESERVAR CITA";
                        divPasos.Visible = false;
                        div_Calendario.Visible = true;
                        divPasos.Visible = false;


                    }

                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunc.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        protected void btn_Consentimiento_Click(object sender, EventArgs e)
        {
            Funciones objFunc = new Funciones();
            try
            {

                ObjSession obs = new ObjSession();
                obs = (ObjSession)Session["Cliente"];

                // Company beneficiaries and branches in pre-opening never pick a start date, so
                // only other clients have the date checked and copied into the selected plan.
                if (!obs.EsBeneficiarioEmpresa && !objFunc.sucursalEnPreapertura(obs.IdSucursal, obs.cdgimnasio))
                {
                    // validarFecha throws on a missing, invalid or out-of-range date, which skips
                    // the consent update and shows the message instead.
                    validarFecha();
                    if (Session["Plan_Seleccionado"] != null)
                    {
                        ObjSession _obs = new ObjSession();
                        _obs = (ObjSession)Session["Plan_Seleccionado"];
                        _obs.FechaInicio = Convert.ToDateTime(txt_Fecha.Text);
                        Session["Plan_Seleccionado"] = _obs;
                    }
                }

                obs = (ObjSession)Session["Cliente"];
                var clientesBll = new ClientesBll();
                // The boolean result is compared as text, so only "True" continues; any other
                // value raises the consent message.
                var resultado = clientesBll.UpdateClienteConsentimiento(obs.IdentificacionUsuario, obs.cdgimnasio, DateTime.Now).ToString();
                if (resultado == "True")
                {
                    //actualizo el paso de registro de usuario y lo redireccion
                    PasosRegistroBll psBLL = new PasosRegistroBll();
                    // Records step 4 with the enrolment page as its target, then redirects there;
                    // because Redirect is called with false, the return is needed to stop the
                    // handler.
                    psBLL.InsertarPaso(obs.Usuario, obs.cdgimnasio, 4, "~/Autoregistro/Enrolamiento.aspx");
                    Response.Redirect(this.ResolveUrl("~/Autoregistro/Enrolamiento.aspx"), false);
                    return;
                }
                else
                {
                    throw new Exception("Por favor acepte el consentimiento informado");

                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_ReservarCita_Click(object sender, EventArgs e)
        {
            Funciones objFunc = new Funciones();
            try
            {
                ObjSession obs = new ObjSession();
                obs = (ObjSession)Session["Cliente"];

                // The slot is set only by asignarSeleccionCalendario, so a click made before
                // picking a calendar slot stops here.
                if (Session["ReservaCita"] == null)
                    throw new Exception("Por favor selecciona una cita en el calendario.");
                var _DatosCita = (DatosCita)Session["ReservaCita"];
                // "SELECCIONE" is the placeholder that cargarProfesionales inserts at index 0.
                if (ddl_Profesional.SelectedValue == "SELECCIONE")
                    throw new Exception("Por favor selecciona un profesional.");

                //valido que el plan este vigente sino concuerdo el paso del registro:
                if (obs.terminoRegistro(obs.Usuario, obs.cdgimnasio))
                {
                    // Only clients who finished registration must hold a plan whose status text is
                    // exactly "PLAN VIGENTE"; clients still registering skip this check.
                    string estadoPlan = objFunc.consultarEstadoActual(obs.IdentificacionUsuario, obs.cdgimnasio);
                    if (estadoPlan != "PLAN VIGENTE")
                        throw new Exception("No se podrá reservar la cita médica debido a que usted no posee un plan vigente. Lo invitamos a comprar un plan.");
                }

                //si existe una cita pendiente no permitirle reservar otra
                DataTable dtCitasCliente = new DataTable("Cita");
                CitasBll citaBLL = new CitasBll();
                dtCitasCliente = citaBLL.consultarCitasClienteAR(obs.IdentificacionUsuario, obs.cdgimnasio, obs.IdSucursal);

                if (dtCitasCliente != null && dtCitasCliente.Rows.Count > 0)
                {
                    // Sorting by Estado ascending, then newest date, then start time, puts at row
                    // 0 the newest appointment of the alphabetically first status; the spacing
                    // rule below applies only when that row is "ATENDIDA".
                    dtCitasCliente.DefaultView.Sort = "Estado, FechaCita DESC, HoraInicio";
                    dtCitasCliente = dtCitasCliente.DefaultView.ToTable();


                    if (dtCitasCliente.Rows[0]["Estado"].ToString() == "ATENDIDA")
                    {

                        ConfiguracionIngresoBll configuracionBLL = new ConfiguracionIngresoBll(obs.cdgimnasio);
                        gim_configuracion_ingreso configGim = new gim_configuracion_ingreso();
                        configGim = configuracionBLL.GetConfiguracion(obs.cdgimnasio);

                        // Without a gym configuration the spacing rule is skipped entirely.
                        if (configGim != null)
                        {
                            DateTime fechaCitaActual = Convert.ToDateTime(dtCitasCliente.Rows[0]["FechaCita"] + " " + dtCitasCliente.Rows[0]["HoraInicio"]);
                            DateTime fechaCitaNueva = Convert.ToDateTime(_DatosCita.Fecha.ToShortDateString() + " " + _DatosCita.HoraInicio);


                            // Days from the last attended appointment to the new slot. With
                            // diasMinimos of 30, a slot 10 days later gives 10 and is rejected,
                            // and one 30 days later passes. A slot before the last appointment
                            // gives a negative value and also passes.
                            double days = (fechaCitaNueva - fechaCitaActual).TotalDays;
                            int diasMinimos = 0;
                            // High-risk clients use the risk interval and everyone else the
                            // non-risk interval, both taken from the gym configuration.
                            if (Convert.ToBoolean(Session["PacienteRiesgo"]))
                                diasMinimos = Convert.ToInt32(configGim.intDiasEntreCitaRiesgo);
                            else
                                diasMinimos = Convert.ToInt32(configGim.intDiasEntreCitaNoRiesgo);

                            //si es menor a la fecha minima de días para la nueva cita significa que no ha pasado el tiempo necesario entre citas
                            if (days >= 0 && days < diasMinimos)
                            {

                                // The message gives the earliest allowed moment: the last attended
                                // appointment plus diasMinimos days.
                                throw new Exception("No se puede reservar la cita ya que no ha pasado el tiempo mínimo entre citas. Recuerda que puedes agendar tu próxima cita pasados " + diasMinimos + " dias desde tu última valoración. Por favor selecciona una cita en una fecha mayor al " + fechaCitaActual.AddDays(diasMinimos).ToString());

                            }

                        }
                    }
                }
                // reservarCita either returns true or throws, so its own messages reach the catch
                // below; the fallback text covers only a false result.
                var resultado = reservarCita(obs.IdentificacionUsuario, obs.cdgimnasio, obs.IdSucursal, ddl_Profesional.SelectedValue, _DatosCita.Fecha, _DatosCita.HoraInicio.ToString(), _DatosCita.HoraFin.ToString()) ? "OK" : "Error al reservar la cita.";
                if (resultado != "OK")
                    throw new Exception(resultado);
                #region correo

                //consulto el último cita del paciente para enviar el correo
                dtCitasCliente = new DataTable("Cita");
                // Re-reads the client's latest pending appointment to get the stored date, times
                // and professional name for the email; null means none was found.
                dtCitasCliente = ConsultarUltimaCitaPaciente(obs.IdentificacionUsuario, obs.cdgimnasio, obs.IdSucursal);
                if (dtCitasCliente == null)
                    throw new Exception("Por favor reserve una cita médica.");

                DateTime fechaCita = Convert.ToDateTime(dtCitasCliente.Rows[0]["FechaCita"]);
                string horaIncioCita = dtCitasCliente.Rows[0]["HoraIncioCita"].ToString();
                string horaFinCita = dtCitasCliente.Rows[0]["HoraFinCita"].ToString();
                string nombreMedico = dtCitasCliente.Rows[0]["NombresMedico"].ToString();

                EnvioMail objE = new EnvioMail();

                // A missing PacienteRiesgo entry is treated as not high risk.
                if (Convert.ToBoolean(Session["PacienteRiesgo"] == null ? false : Session["PacienteRiesgo"]))
                {
                    ConfiguracionIngresoBll configuracionBLL = new ConfiguracionIngresoBll(obs.cdgimnasio);
                    gim_configuracion_ingreso configGim = new gim_configuracion_ingreso();
                    configGim = configuracionBLL.GetConfiguracion(obs.cdgimnasio);
                    // The count of entries allowed without an appointment stays 0 when the gym has
                    // no configuration; it is passed into the high-risk email body.
                    int mLimenteradas_sincita_bloqueoing = 0;

                    if (configGim != null)
                        mLimenteradas_sincita_bloqueoing = Convert.ToInt32(configGim.intentradas_sincita_bloqueoing);


                    objE.Enviar_Correo_Desde_Gimnasio(obs.cdgimnasio, obs.CorreoUsuario, obs.NombreGimnasio + " - Cita Médica Reservada",
                         objE.Cuerpo_Correo_ReservaCitaAltoRiesgo(obs.NombreUsuario, obs.CorreoUsuario, nombreMedico, fechaCita,mLimenteradas_sincita_bloqueoing,
                         obs.cdgimnasio));


                }
                else
                {
                    objE.Enviar_Correo_Desde_Gimnasio(obs.cdgimnasio, obs.CorreoUsuario, obs.NombreGimnasio + " - Cita Médica Reservada",
                         objE.Cuerpo_Correo_ReservaCita(obs.NombreUsuario, obs.CorreoUsuario, nombreMedico, fechaCita,
                         obs.cdgimnasio));

                }


                #endregion
                //si no ha terminado el proeso de registro
                if (!obs.terminoRegistro(obs.Usuario, obs.cdgimnasio))
                {
                    //asigno la fecha seleccionada a la fecha de inicio del plan seleccionado
                    if (Session["Plan_Seleccionado"] != null)
                    {
                        // While registration is unfinished, the booked date becomes the selected
                        // plan's start date and the client is sent on to enrolment as step 4.
                        ObjSession _obs = new ObjSession();
                        _obs = (ObjSession)Session["Plan_Seleccionado"];
                        _obs.FechaInicio = fechaCita;
                        Session["Plan_Seleccionado"] = _obs;
                    }
                    //actualizo el paso de registro de usuario y lo redireccion
                    PasosRegistroBll psBLL = new PasosRegistroBll();
                    psBLL.InsertarPaso(obs.Usuario, obs.cdgimnasio, 4, "~/Autoregistro/Enrolamiento.aspx");
                    Response.Redirect(this.ResolveUrl("~/Autoregistro/Enrolamiento.aspx"), false);

                    return;
                }
                else
                {
                    //borro los datos del profesional seleccionado
                    ddl_Profesional.SelectedIndex = 0;
                    // Once registration is finished the client stays on the page and sees the slot
                    // held in session; Mostrar_Mensaje gets 1 here and 2 on every error path.
                    lblMensaje.Text = objFunc.Mostrar_Mensaje("Cita reservada con éxito para el día: " + _DatosCita.Fecha.ToShortDateString() + " de " + _DatosCita.HoraInicio + " a " + _DatosCita.HoraFin, 1);

                }

            }
            catch (Exception ex)
            {
                // The professional picker is reset to the placeholder, so the next attempt must
                // choose again.
                lblMensaje.Text = objFunc.Mostrar_Mensaje(ex.Message, 2);
                //borro los datos del profesional seleccionado
                ddl_Profesional.SelectedIndex = 0;

            }
        }

        /// <summary>
        /// Accepts txt_Fecha only as a date from today up to one month ahead, both ends included,
        /// and otherwise throws a user-facing message; callers rely on the throw to abort. The time
        /// part is dropped before comparing.
        /// </summary>
        private void validarFecha()
        {
            Funciones objFunc = new Funciones();
                //validar fecha de inicio del plan vs la fecha actual solo avanza un mes la fecha
                #region validar fecha de inicio del plan

                if (string.IsNullOrEmpty(txt_Fecha.Text))
                    throw new Exception("Por favor ingrese la fecha de inicio");
                if (!objFunc.IsDateTime(txt_Fecha.Text))
                    throw new Exception("Por favor ingrese una fecha valida.");

                DateTime FechaInicio = Convert.ToDateTime(txt_Fecha.Text).Date;

                if (FechaInicio < DateTime.Now.Date)
                    throw new Exception("Por favor seleccione una fecha mayor o igual al día de hoy");

                // AddMonths clamps to the last day of a shorter month, so from the 31st before a
                // 30-day month the limit is day 30.
                if ((FechaInicio >  DateTime.Now.Date.AddMonths(1)))
                    throw new Exception("Solo se permite posponer la fecha de inicio máximo un mes");
                #endregion
        
        }

        private void cargarProfesionales(bool altoRiesgo)
        {
            //cargo los profesionales
            ObjSession obs = new ObjSession();
            // Binds the gym's professionals filtered by the risk flag, using the identifier as
            // value and the name as text; the placeholder is inserted after binding so DataBind
            // cannot remove it.
            obs = (ObjSession)Session["Cliente"];

            DataTable dtProfesionales = new DataTable();
            dtProfesionales = obtenerProfesionales(obs.cdgimnasio, obs.IdSucursal, altoRiesgo);

            ddl_Profesional.DataSource = dtProfesionales;
            ddl_Profesional.DataValueField = "idProfesional";
            ddl_Profesional.DataTextField = "nombres";
            ddl_Profesional.DataBind();

            ddl_Profesional.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));

        }

        private bool ValidarNuevoUsuario()
        {
            Funciones objFunc = new Funciones();
            ObjSession obs = new ObjSession();
            // Reads the session through HttpContext.Current, the same way the static web methods
            // do, because cargarCalendario calls this on a page object it constructs itself.
            obs = (ObjSession)HttpContext.Current.Session["Cliente"];

            string resultado = objFunc.consultarEstadoActual(obs.IdentificacionUsuario, obs.cdgimnasio);

            // Only the exact status text "SIN PLAN" marks a new client; any other status returns
            // false.
            if (resultado == "SIN PLAN")
            {
                return true;
            }
            else
                return false;
                 

        }

        /// <summary>
        /// Returns true only when the appointment is saved, and throws with a user message in every
        /// other outcome, so callers read failures from the exception.
        /// </summary>
        private bool reservarCita(string Identificacion, int IdEmpresa, int IdSucursal, string IdProfesional, DateTime FechaCita, string pHoraInicio, string pHoraFin)
        {

            // Times arrive as TimeSpan text such as "09:00:00"; a malformed value throws
            // FormatException.
            TimeSpan HoraInicio = TimeSpan.Parse(pHoraInicio);
            TimeSpan HoraFin = TimeSpan.Parse(pHoraFin);
            // Round-tripping through the short date string gives today at midnight, so any slot
            // today passes, even one whose hour has gone, and only earlier days are rejected.
            if (FechaCita < Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                throw new Exception("No se pueden reservar citas del pasado.");


            ClientesBll clienteBLL = new ClientesBll();
            gim_clientes clienteGim = new gim_clientes();
            clienteGim = clienteBLL.GetClienteByIdentificacionYGym(Identificacion, IdEmpresa);
            if (clienteGim == null)
                throw new Exception("No se encontró el paciente para reservar la cita. No se puede continuar el proceso.");

            #region citas intersecadas
            DataTable dtCitasGeneral = new DataTable();
            // The scan covers the pending appointments of the whole branch, not just this
            // client's.
            dtCitasGeneral = ConsultarCitasPendientes(IdEmpresa, IdSucursal);

            //el codigo solo continua si las citas no se intersecan
            if (dtCitasGeneral != null)
            {
                if (dtCitasGeneral.Rows.Count > 0)
                {
                    foreach (DataRow drCitasGeneral in dtCitasGeneral.Rows)
                    {
                        TimeSpan HoraInicioCita = TimeSpan.Parse(drCitasGeneral["HoraIncioCita"].ToString());
                        TimeSpan HoraFinCita = TimeSpan.Parse(drCitasGeneral["HoraFinCita"].ToString());


                        // The same-day test compares short date strings, so the time of day is
                        // ignored.
                        if (FechaCita.ToShortDateString() == Convert.ToDateTime(drCitasGeneral["FechaCita"]).ToShortDateString())
                        {

                            // Flags a new slot that starts before an existing one and ends after
                            // its start, or starts before its end and ends after it. With an
                            // existing 09:00–09:30 booking, 08:45–09:15 matches the first test and
                            // 09:15–09:45 the second.
                            if ((HoraInicio < HoraInicioCita && HoraFin > HoraInicioCita) || HoraInicio < HoraFinCita && HoraFin > HoraFinCita)
                            {
                                throw new Exception("Ya existe una cita reservada en este horario y se cruzaría con otra. Por favor elija otra cita.");
                            }
                        }

                        //si aun tiene una cita pendiente no se puede reservar otra
                        DateTime fecCita = Convert.ToDateTime(drCitasGeneral["FechaCita"]).Date;

                        // A future appointment of this client that is neither attended nor
                        // cancelled blocks a new booking, whatever its professional or day.
                        if (clienteGim.cli_identifi == drCitasGeneral["IdPaciente"].ToString())
                        {
                            // The moment is rebuilt from the stored date and start time, so an
                            // appointment later today still counts as future.
                            DateTime fechaCompletaCita = Convert.ToDateTime(fecCita.ToShortDateString() + " " + HoraInicioCita.ToString());
                            if (fechaCompletaCita >= DateTime.Now)
                            {
                                if (!Convert.ToBoolean(drCitasGeneral["Atendida"]) && !Convert.ToBoolean(drCitasGeneral["Cancelada"]))
                                {

                                    throw new Exception("Usted ya posee una reserva para el día " + Convert.ToDateTime(drCitasGeneral["FechaCita"]).ToShortDateString() + " desde las " + drCitasGeneral["HoraIncioCita"].ToString() + " hasta las " + drCitasGeneral["HoraFinCita"].ToString());
                                }
                            }
                        }

                        // si es el mismo profesional validar que no tenga otra proxima cita
                        if (IdProfesional == drCitasGeneral["IdProfesional"].ToString())
                        {
                            // For the chosen professional, an existing appointment on the same day
                            // with the same start time counts as the same slot.
                            if (fecCita == FechaCita.Date && HoraInicioCita == HoraInicio)
                            {
                                throw new Exception("La cita ya se encuentra reservada, por favor elige otra.");

                            }
                        }
                    }
                }
            }
            #endregion


            CitasBll citaBLL = new CitasBll();
            //Si la cita fue solicitada por el onlie solo tengo una cita por paciente y profesional
            //valido si no se encuentra en uso por lo tanto devuelve el id de la cita que esta usando
            int IdCitaUso = citaBLL.ValidarCitasProfesionalAR(IdProfesional, FechaCita, HoraInicio, IdEmpresa, IdSucursal);
            // A non-zero id means the CitasBll check found this professional's slot already in
            // use.
            if (IdCitaUso != 0)
                throw new Exception("Ya existe una cita reservada para este día a esta hora. Por favor selecciona otra.");

                //si todo esta ok creo la cita
                tblCitas cita = new tblCitas();
                // The new appointment starts neither attended nor cancelled, and the
                // professional's id is written as both the employee and the creating user.
                cita.bitAtendida = false;
                cita.bitCancelada = false;
                cita.datFechaCita = FechaCita;
                cita.timHoraFinalCita = HoraFin;
                cita.timHoraInicialCita = HoraInicio;
                cita.intEmpresa = IdEmpresa;
                cita.strIdentificacionPaciente = clienteGim.cli_identifi;
                cita.strIdentificacionEmpleado = IdProfesional.ToString();
                cita.intIdSucursal = IdSucursal;
                cita.datFechaCreacion = DateTime.Now;
                cita.strUsuarioCreacion = IdProfesional.ToString();
            // A failed save becomes an exception, so callers never see false.
            if (citaBLL.GuardarCitaListadoAR(cita))
            {

                return true;
            }
            else
                throw new Exception("Ocurrió un error al reservar su cita. Por favor intente nuevamente.");
        }
        public DataTable ConsultarCitasPendientes(int idEmpresa,int idSucursal)
        {
            CitasBll citaBLL = new CitasBll();
            DataTable dtCitasPendientes = new DataTable();
            // The BLL call takes the branch first and the company second, the reverse of this
            // method's own parameters.
            dtCitasPendientes = citaBLL.ConsultarCitasPendientesAR(idSucursal, idEmpresa);
            return dtCitasPendientes;
            

        }

        public DataTable ConsultarUltimaCitaPaciente(string identificacion, int idEmpresa, int idSucursal)
        {
            CitasBll citaBLL = new CitasBll();
            ClientesBll ClineteBLL = new ClientesBll();
            gim_clientes ClienteGim = new gim_clientes();
            // Returns null both when the client is not found and when no pending appointment
            // exists, so callers check only for null and can then read row 0.
            ClienteGim = ClineteBLL.GetClienteByIdentificacionYGym(identificacion, idEmpresa);

            if (ClienteGim != null)
            {
                DataTable dtCitasPendientes = citaBLL.ConsultarUltimaCitaPendienteAR(ClienteGim.cli_identifi, idEmpresa, idSucursal);
                if (dtCitasPendientes.Rows.Count > 0)
                {
                    return dtCitasPendientes;
                }
                else
                    return null;


            }
            else
                return null;

        }

        public DataTable obtenerProfesionales(int IdEmpresa, int IdSucursal, bool Riesgo)
        {
            EmpleadosBll empBLL = new EmpleadosBll();
            DataTable listaProfesionales = new DataTable();
            // The list is selected by company and the risk flag.
            listaProfesionales = empBLL.CargarListaProfesionalesRiezgoAR(IdEmpresa, Riesgo);
            return listaProfesionales;


        }

        //obtener las citas disponibles para la selección de cita en el calendario
        public static DataTable obtenerCitasDisponibles(int IdEmpresa, int IdSucursal, string IdProfesional)
        {
            EmpleadosBll empBLL = new EmpleadosBll();
            List<CalendarEvents> ListaCitasDisponibles = new List<CalendarEvents>();
            // The professional's schedule comes back as calendar events and is turned into a table
            // named "Citas"; cargarCalendario reads it back through the columns title, start, url,
            // end and allDay.
            ListaCitasDisponibles = empBLL.consultarHorariosProfesionalAR(IdEmpresa, IdSucursal, IdProfesional);

            FuncionesGenerales fg = new FuncionesGenerales();
            DataTable dtCitasDisponibles = new DataTable();

            dtCitasDisponibles = fg.LINQToDataTable(ListaCitasDisponibles);
            dtCitasDisponibles.TableName = "Citas";

            return dtCitasDisponibles;


        }

        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> cargarCalendario(string IdProfesional, DateTime fechaInicioP)
        {
            ObjSession obs = new ObjSession();
            obs = (ObjSession)HttpContext.Current.Session["Cliente"];
            ObjSession _obs = new ObjSession();
            if ((ObjSession)HttpContext.Current.Session["Plan_Seleccionado"] == null)
                _obs.FechaInicio = fechaInicioP;
            else
                _obs = (ObjSession)HttpContext.Current.Session["Plan_Seleccionado"];

            DataTable dtCitasDisponibles = new DataTable();
            // The professional identifier is trimmed before the lookup, so stray spaces from the
            // client do not change the result.
            dtCitasDisponibles = obtenerCitasDisponibles(obs.cdgimnasio, obs.IdSucursal, IdProfesional.Trim());

            //valido si ha terminado en proceso de registro
            bool terminoRegistro = false;
            terminoRegistro = obs.terminoRegistro(obs.Usuario, obs.cdgimnasio);

            List<CalendarEvents> lstCitasDisponibles = new List<CalendarEvents>();
            var reservarCita = new ReservarCitaMedica();
            var nuevoCliente = false;
            // A client whose plan status is "SIN PLAN" sees only slots from the requested start
            // date onward; every other client sees all open slots.
            if (reservarCita.ValidarNuevoUsuario())
                nuevoCliente = true;

            foreach (DataRow dr in dtCitasDisponibles.Rows)
            {
                CalendarEvents cita = new CalendarEvents();
                cita.title = dr["title"].ToString();
                cita.start = dr["start"].ToString();
                cita.url = dr["url"].ToString();
                cita.end = dr["end"].ToString();
                cita.allDay = Convert.ToBoolean(dr["allDay"]);
                //valido si de nuevo cliente y le aparece el pago entonces le aparece la cita en la fecha de inicio del plan en adelante
                //la fecha inicio del plan lo modifica en el paso anterior
                if (nuevoCliente)
                {
                    // Only dates are compared: if fechaInicioP falls on day D at 15:00, a slot on
                    // day D at 08:00 is still kept.
                    if (Convert.ToDateTime(dr["start"]).Date>=fechaInicioP.Date)
                        lstCitasDisponibles.Add(cita);
                }
                else
                lstCitasDisponibles.Add(cita);
                
            }            

            return lstCitasDisponibles;

        }

        [System.Web.Services.WebMethod]
        public static void asignarSeleccionCalendario(string Fecha, string HoraInicio, string HoraFin)
        {
            // Clearing first means that a date or time which fails to parse leaves no selection,
            // so the button asks for a slot instead of booking an older one.
            HttpContext.Current.Session["ReservaCita"] = null;
            DatosCita calendario = new DatosCita();
            calendario.Fecha = Convert.ToDateTime(Fecha);
            calendario.HoraInicio = TimeSpan.Parse(HoraInicio);
            calendario.HoraFin = TimeSpan.Parse(HoraFin);

            HttpContext.Current.Session["ReservaCita"] = calendario;
            return;


        }

        /// <summary>
        /// Holds one picked slot between asignarSeleccionCalendario and the booking click; it lives
        /// only in Session["ReservaCita"].
        /// </summary>
        class DatosCita
        {
            public DateTime Fecha;
            public TimeSpan HoraInicio;
            public TimeSpan HoraFin;
        }
    }
}
