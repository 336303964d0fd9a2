/*
 * Lets a logged-in client either book a medical appointment or go on without one. On first load
 * the client's branch is shown. High-risk clients also get a filled list of professionals and the
 * calendar panel in place of the consent panel. The browser then calls the citasDisponibles page
 * method with a chosen professional; that professional's schedule rows for the session's gym and
 * branch are expanded into free time slots, leaving out slots held by existing appointments. Both
 * reserving and continuing record registration step 2, store risk and adult flags in session and
 * redirect to the preferences page.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente
{
    public class Cliente_ReservaCitaMedica : System.Web.UI.Page
    {
        protected Panel contenedorBreadCrumbs;
        protected Panel contenedorPrincipal;
        protected HiddenField hdMensajeError;
        protected HiddenField hdFoto;
        protected HiddenField hdFechaCita;
        protected HiddenField hdHoraInicioCita;
        protected HiddenField hdHoraFinCita;
        protected TextBox txtNombreCliente;
        protected Panel divContenedorApto;
        protected LinkButton lnkConsentimiento;
        protected TextBox txtFechaInicio;
        protected LinkButton lnkSiguiente;
        protected Panel divContenedorCalendario;
        protected TextBox txtSucursal;
        protected DropDownList ddlProfesionales;
        protected TextBox txtFechaCita;
        protected LinkButton lnkReservar;

        /// <summary>
        /// Shape of one calendar event returned to the browser. crearEvents fills title, start, end
        /// and url, and leaves id at 0 and allDay false.
        /// </summary>
        [System.Serializable]
        public class CalendarEvents
        {
            public int id { get; set; }
            public string title { get; set; }
            public string start { get; set; }
            public string end { get; set; }
            public string url { get; set; }
            public bool allDay { get; set; }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {

                if (Session["Cliente"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                gim_clientes cliente = new gim_clientes();
                global::NorriVo.Core.Session.ObjSession session_usuario = new ObjSession();
                session_usuario = (ObjSession)Session["Cliente"];
                List<tblAnamnesis> anamnesis = new List<tblAnamnesis>();
                ClientesBll clientesBll = new ClientesBll();
                cliente = clientesBll.GetClienteByIdentificacion(session_usuario.IdentificacionUsuario);
                if (cliente == null)
                    throw new Exception("El cliente no existe");
                // A null photo gives an empty byte array, so the hidden field gets an empty string
                // instead of the call throwing.
                byte[] imageArray = cliente.cli_foto == null ? new byte[0] : cliente.cli_foto.ToArray();
                string base64ImageRepresentation = Convert.ToBase64String(imageArray);
                SucursalesBll sucursalBll = new SucursalesBll();

                hdFoto.Value = base64ImageRepresentation;

                txtNombreCliente.Text = cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido;
                // Photo and name are refreshed on every request, but branch, professionals and
                // panel choice only on first load. Refilling the professionals on a postback would
                // clear them before lnkReservar_Click reads the selected one.
                if (!IsPostBack)
                {

                    gim_sucursales sucursal = new gim_sucursales();
                    AnamnesisBll anamnesisBll = new AnamnesisBll();
                    anamnesis = anamnesisBll.listarPreguntas(cliente.cdgimnasio);
                    // cli_sucursal is converted to an int branch id, and the branch lookup is
                    // scoped by the client's gym.
                    sucursal = sucursalBll.GetSucursalById(Convert.ToInt32(cliente.cli_sucursal), cliente.cdgimnasio);
                    txtSucursal.Text = sucursal.suc_strNombre;


                    // A null high-risk flag counts as false. High-risk clients get the booking
                    // calendar with the professionals list; all others see only the apto/consent
                    // panel.
                    if (Convert.ToBoolean(cliente.cli_altoRiesgo == null ? false : cliente.cli_altoRiesgo))
                    {
                        cargarProfesionales(cliente.cdgimnasio, sucursal.suc_intpkIdentificacion, Convert.ToBoolean(cliente.cli_altoRiesgo));
                        divContenedorApto.Visible = false;
                    }
                    else
                        divContenedorCalendario.Visible = false;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        protected void btnSiguiente_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the presence of text is checked here.
                if (txtFechaInicio.Text.Length == 0)
                    throw new Exception("La fecha de inicio de entrenamiento es obligatorio");

                ObjSession session_usuario = (ObjSession)Session["Cliente"];

                ClientesBll objClienteBll = new ClientesBll();
                gim_clientes objCliente = new gim_clientes();
                objCliente = objClienteBll.GetClienteByIdentificacion(session_usuario.IdentificacionUsuario);
                if (objCliente == null)
                    throw new Exception("El cliente no existe");
                // The client record is stamped with the current time and saved before the step is
                // recorded. If the update throws, step 2 is never written.
                objCliente.cli_disentimientoVirtual = DateTime.Now;
                objClienteBll.UpdateCliente(objCliente);

                PasosRegistroBll objPaso = new PasosRegistroBll();
                // Step 2 with the preferences page as the next URL. lnkReservar_Click records the
                // same step, so both paths lead to the same next stage.
                objPaso.InsertarPaso(objCliente.cli_identifi, objCliente.cdgimnasio, 2
                    , "~/Cliente/Preferencias.aspx");
                Session["PacienteRiesgo"] = Convert.ToBoolean(objCliente.cli_altoRiesgo);
                // The age check divides whole days by a 365-day year and compares strictly. 6570
                // days gives 18.0, which is false; 6600 days gives about 18.08, which is true.
                Session["PacienteMayorEdad"] = (((DateTime.Now.Date - Convert.ToDateTime(objCliente.cli_fecha_nacimien).Date).TotalDays) / 365 > 18);

                Response.Redirect(ResolveUrl("~/Cliente/Preferencias.aspx"), false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void lnkConsentimiento_Click(object sender, EventArgs e)
        {
            try
            {
                Response.Redirect(ResolveUrl("~/Autoregistro/ConsentimientoInformado.aspx"), false);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        protected void lnkReservar_Click(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Default.aspx"), false);
                    return;
                }

                global::NorriVo.Core.Session.ObjSession session_usuario = new ObjSession();
                session_usuario = (ObjSession)Session["Cliente"];
                ClientesBll clientesBll = new ClientesBll();
                gim_clientes cliente = new gim_clientes();
                CitasBll citasBll = new CitasBll();
                tblCitas citaCliente = new tblCitas();
                // A client with any pending appointment in this gym is refused before the chosen
                // slot is parsed. The message shows that appointment's date and start time.
                citaCliente = citasBll.consultarCitaPendiente2(session_usuario.cdgimnasio, session_usuario.IdentificacionUsuario);

                if (citaCliente != null)
                    throw new Exception("Usted tiene una cita pendiente para el dia " + citaCliente.datFechaCita.ToShortDateString() + " a las " + citaCliente.timHoraInicialCita);

                // hdFechaCita holds the date and start time joined by '-'. The date is the text
                // before the first '-' and the time the text after it, so the date part itself
                // must not contain '-'.
                DateTime fechaCita = Convert.ToDateTime(hdFechaCita.Value.Split('-')[0]);
                TimeSpan horaInicio = TimeSpan.Parse(hdFechaCita.Value.Split('-')[1]);
                // The slot is checked against the session's gym and branch and the selected
                // professional. This check uses the time from hdFechaCita, while the saved
                // appointment takes its times from hdHoraInicioCita and hdHoraFinCita.
                if (citasBll.validarCitaAgendada(session_usuario.cdgimnasio, session_usuario.IdSucursal, fechaCita, horaInicio, ddlProfesionales.SelectedItem.Value))
                    throw new Exception("La cita seleccionada ya se encuentra agendada por otro paciente");



                cliente = clientesBll.GetClienteByIdentificacion(session_usuario.IdentificacionUsuario);
                // A fresh tblCitas replaces the null result of the pending check. New appointments
                // start active, neither cancelled nor attended, with the branch taken from the
                // client record.
                citaCliente = new tblCitas();
                citaCliente.strIdentificacionPaciente = cliente.cli_identifi;
                citaCliente.strIdentificacionEmpleado = ddlProfesionales.SelectedItem.Value;
                citaCliente.datFechaCita = fechaCita;
                citaCliente.timHoraInicialCita = TimeSpan.Parse(hdHoraInicioCita.Value);
                citaCliente.timHoraFinalCita = TimeSpan.Parse(hdHoraFinCita.Value);
                citaCliente.bitCancelada = false;
                citaCliente.bitAtendida = false;
                citaCliente.bitActivo = true;
                citaCliente.intEmpresa = cliente.cdgimnasio;
                citaCliente.intIdSucursal = Convert.ToInt32(cliente.cli_sucursal);
                citaCliente.strUsuarioCreacion = "Auto registro";
                citaCliente.datFechaCreacion = DateTime.Now;

                citasBll.insertarCita(citaCliente);

                // After the insert come the same step, session flags and redirect as in
                // btnSiguiente_Click.
                PasosRegistroBll objPaso = new PasosRegistroBll();
                objPaso.InsertarPaso(cliente.cli_identifi, cliente.cdgimnasio, 2, "~/Cliente/Preferencias.aspx");
                Session["PacienteRiesgo"] = Convert.ToBoolean(cliente.cli_altoRiesgo);
                Session["PacienteMayorEdad"] = (((DateTime.Now.Date - Convert.ToDateTime(cliente.cli_fecha_nacimien).Date).TotalDays) / 365 > 18);
                Response.Redirect(ResolveUrl("~/Cliente/Preferencias.aspx"), false);

            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Fills ddlProfesionales with the professionals who have schedule rows in the given
        /// branch. Rows for the gym and risk flag are filtered by branch and reduced to distinct
        /// employee ids. Each id gets the name from its first matching row. With no rows at all,
        /// only the "Seleccionar" placeholder with value 0 is added.
        /// </summary>
        private void cargarProfesionales(int cdgimnasio, int idSucursal, bool altoRiesgo)
        {
            AgendaBll agendaBll = new AgendaBll();
            DataTable dtAgenda = new DataTable();
            DataTable dtProfesionales = new DataTable();
            dtAgenda = agendaBll.consultarAgendaProfesional(cdgimnasio, altoRiesgo);
            // Clone copies only the columns, giving an empty table with the same schema to import
            // the branch's rows into.
            dtProfesionales = dtAgenda.Clone();

            if (dtAgenda.Rows.Count == 0)
            {
                ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "0"));
            }
            else
            {
                DataRow[] filaagenda;
                // DataTable.Select filter expression; idSucursal is an int, so it is written
                // without quotes.
                String filtro = "intIdSucursal = " + idSucursal;

                filaagenda = dtAgenda.Select(filtro);

                foreach (DataRow item in filaagenda)
                {
                    dtProfesionales.ImportRow(item);
                }

                // An employee with several schedule rows appears only once.
                IEnumerable<string> distinctRows = dtProfesionales
                  .AsEnumerable()
                  .Select(row => row["strIdentificacionEmpleado"].ToString())
                  .Distinct();
                ddlProfesionales.Items.Clear();


                foreach (string item in distinctRows)
                {

                    foreach (DataRow rows in dtAgenda.Rows)
                    {
                        if (item.ToString() == rows["strIdentificacionEmpleado"].ToString())
                        {
                            // Each name is inserted at index 0, so the final order is the reverse
                            // of the distinct order, and the placeholder inserted last ends up on
                            // top. For example, ids A then B give Seleccionar, B, A.
                            ddlProfesionales.Items.Insert(0, new ListItem(rows["emp_nombre"].ToString() + " " + rows["emp_primer_apellido"].ToString() + " " + rows["emp_segundo_apellido"].ToString(), rows["strIdentificacionEmpleado"].ToString()));
                            break;
                        }
                    }
                }
                ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "0"));
                ddlProfesionales.DataBind();
            }
        }

        /// <summary>
        /// Reads the gym from the session, not from a parameter, and returns null without a
        /// session. Otherwise it loads all schedule rows for that gym and risk flag and narrows
        /// them with filtrarAgenda.
        /// </summary>
        public static DataTable cargarAgendaProfesional(int idSucursal, String idProfesional, bool altoRiesgo)
        {
            ObjSession session_cliente = new ObjSession();
            session_cliente = (ObjSession)HttpContext.Current.Session["Cliente"];
            if (session_cliente == null)
                return null;

            DataTable dtAgenda = new DataTable();
            AgendaBll agendaBll = new AgendaBll();
            dtAgenda = agendaBll.consultarAgendaProfesional(session_cliente.cdgimnasio, altoRiesgo);

            return filtrarAgenda(dtAgenda, idSucursal, idProfesional);
        }

        /// <summary>
        /// Keeps rows for one branch and one professional whose validity ends today or later; the
        /// start of validity is not compared. Returns null for an empty input table, but an empty
        /// table when no row matches.
        /// </summary>
        public static DataTable filtrarAgenda(DataTable dtAgenda, int idSucursal, String idProfesional)
        {
            if (dtAgenda.Rows.Count == 0)
                return null;

            DataTable dtAgendaFiltrada = new DataTable();
            dtAgendaFiltrada = dtAgenda.Clone();

            foreach (DataRow item in dtAgenda.Rows)
            {
                if (Convert.ToInt32(item["intIdSucursal"].ToString()) == idSucursal
                    && item["strIdentificacionEmpleado"].ToString() == idProfesional
                    && Convert.ToDateTime(item["datFechaFinalVigencia"].ToString()).Date >= DateTime.Now.Date)
                {
                    dtAgendaFiltrada.ImportRow(item);
                }
            }

            return dtAgendaFiltrada;
        }

        /// <summary>
        /// The client's high-risk flag is looked up so that slots come only from schedules for that
        /// risk level. A null or empty schedule yields null rather than an empty list.
        /// </summary>
        public static List<CalendarEvents> generarCitasDisponibles(String idProfesional, int cdgimnasio, int idSucursal, String idCliente)
        {

            DataTable dtAgenda = new DataTable();
            ClientesBll clientesBll = new ClientesBll();
            gim_clientes cliente = new gim_clientes();
            cliente = clientesBll.GetClienteByIdentificacion(idCliente);

            dtAgenda = cargarAgendaProfesional(idSucursal, idProfesional, Convert.ToBoolean(cliente.cli_altoRiesgo));

            if (dtAgenda == null || dtAgenda.Rows.Count == 0)
                return null;

            return crearEvents(dtAgenda, cdgimnasio);
        }

        /// <summary>
        /// Expands each schedule row into free slots. Every day of its validity range whose weekday
        /// flag is set is cut into intervalo-minute slots from timHoraInicial. A slot is skipped
        /// when an appointment has the same professional, date and start time. All the gym's
        /// appointments are loaded once and scanned for every slot.
        /// </summary>
        public static List<CalendarEvents> crearEvents(DataTable dtAgenda, int cdgimnasio)
        {
            if (dtAgenda.Rows.Count == 0)
                return null;

            CitasBll citasBll = new CitasBll();
            DataTable dtCitas = new DataTable();
            dtCitas = citasBll.consultarCitas(cdgimnasio);

            List<CalendarEvents> events = new List<CalendarEvents>();
            // Day names come from the es-ES culture in lower case, so the switch cases must match
            // the Spanish names, accents included.
            CultureInfo cInfo = new CultureInfo("es-ES");

            TimeSpan horaInicio;
            TimeSpan horaFin;
            TimeSpan h;
            TimeSpan hf;
            DateTime fechaI;
            DateTime fechaF;
            int intervalo = 0;
            int dias = 0;
            int iteraciones = 0;
            String nombreDia = String.Empty;
            bool diaSemana = false;
            bool bandera = false;

            foreach (System.Data.DataRow item in dtAgenda.Rows)
            {

                horaInicio = TimeSpan.Parse(item["timHoraInicial"].ToString());
                horaFin = TimeSpan.Parse(item["timHoraFinal"].ToString());
                fechaI = Convert.ToDateTime(item["datFechaInicialVigencia"].ToString());
                fechaF = Convert.ToDateTime(item["datFechaFinalVigencia"].ToString());
                intervalo = Convert.ToInt32(item["intIntervalo"].ToString());
                // Both ends of the validity range count: a range from one Monday to the following
                // Sunday gives 7 days.
                dias = (fechaF.Date - fechaI.Date).Days + 1;
                // Only whole slots count. 08:00 to 12:00 with a 30-minute interval gives 240 / 30
                // = 8 slots. With 45 minutes it gives 5, and the last 15 minutes are dropped.
                iteraciones = (Convert.ToInt32((horaFin - horaInicio).TotalMinutes) / intervalo);

                for (int i = 0; i < dias; i++)
                {
                    diaSemana = false;
                    nombreDia = cInfo.DateTimeFormat.GetDayName(fechaI.AddDays(i).DayOfWeek).ToLower();

                    switch (nombreDia)
                    {
                        case "lunes":
                            if (Convert.ToBoolean(item["bitLunes"].ToString()))
                                diaSemana = true;
                            break;
                        case "martes":
                            if (Convert.ToBoolean(item["bitMartes"].ToString()))
                                diaSemana = true;
                            break;
                        case "miércoles":
                            if (Convert.ToBoolean(item["bitMiercoles"].ToString()))
                                diaSemana = true;
                            break;
                        case "jueves":
                            if (Convert.ToBoolean(item["bitJueves"].ToString()))
                                diaSemana = true;
                            break;
                        case "viernes":
                            if (Convert.ToBoolean(item["bitViernes"].ToString()))
                                diaSemana = true;
                            break;
                        case "sábado":
                            if (Convert.ToBoolean(item["bitSabado"].ToString()))
                                diaSemana = true;
                            break;
                        case "domingo":
                            if (Convert.ToBoolean(item["bitDomingo"].ToString()))
                                diaSemana = true;
                            break;
                    }

                    if (diaSemana)
                    {
                        // h is the slot start and hf its end. Both advance by one interval per
                        // slot, whether or not the slot is taken.
                        h = horaInicio;
                        hf = h.Add(TimeSpan.FromMinutes(intervalo));

                        for (int j = 0; j < iteraciones; j++)
                        {

                            bandera = false;

                            if (dtCitas.Rows.Count > 0)
                            {
                                foreach (System.Data.DataRow itemCitas in dtCitas.Rows)
                                {

                                    // Appointments of other professionals never block this row's
                                    // slots.
                                    if (itemCitas["strIdentificacionEmpleado"].ToString() != item["strIdentificacionEmpleado"].ToString())
                                        continue;

                                    if (Convert.ToDateTime(itemCitas["datFechaCita"].ToString()).Date == fechaI.AddDays(i).Date
                                        && TimeSpan.Parse(itemCitas["timHoraInicialCita"].ToString()) == h)
                                    {
                                        bandera = true;
                                        break;
                                    }
                                }
                            }

                            if (bandera)
                            {
                                h = h.Add(TimeSpan.FromMinutes(intervalo));
                                hf = h.Add(TimeSpan.FromMinutes(intervalo));
                            }
                            else
                            {
                                CalendarEvents calendarEvents = new CalendarEvents();
                                calendarEvents.title = "- Cita disponible";
                                // TimeSpan's default text is hh:mm:ss, so a slot at half past
                                // eight becomes yyyy-MM-ddT08:30:00.
                                calendarEvents.start = fechaI.AddDays(i).ToString("yyyy-MM-dd") + "T" + h;
                                calendarEvents.end = fechaI.AddDays(i).ToString("yyyy-MM-dd") + "T" + hf;
                                calendarEvents.url = "";
                                events.Add(calendarEvents);

                                h = h.Add(TimeSpan.FromMinutes(intervalo));
                                hf = h.Add(TimeSpan.FromMinutes(intervalo));
                            }
                        }
                    }
                }
            }
            return events;
        }
        /// <summary>
        /// Page method the browser calls with the chosen professional's id in dato; gym, branch and
        /// client come from the session. A lost session and any exception both return null, so the
        /// caller receives no events.
        /// </summary>
        [WebMethod]
        public static List<CalendarEvents> citasDisponibles(String dato)
        {
            try
            {
                ObjSession session_cliente = new ObjSession();
                session_cliente = (ObjSession)HttpContext.Current.Session["Cliente"];
                if (session_cliente == null)
                    return null;

                return generarCitasDisponibles(dato, session_cliente.cdgimnasio, session_cliente.IdSucursal, session_cliente.IdentificacionUsuario);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
