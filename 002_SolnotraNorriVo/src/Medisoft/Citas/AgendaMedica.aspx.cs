/*
 * Builds a medical appointment calendar for the gym held in the "Empleado" session object. On the
 * first load of the page, the branch, professional and specialty dropdowns are filled, and the
 * date range runs from today to one month ahead. The browser then calls static page methods.
 * cargarCitasDisponiblesFiltros loads the filtered agenda rows and keeps those still in force
 * (filtrarAgenda). crearEventsFiltroFechas turns them into free slots for each working day, plus
 * events for booked or blocked appointments. cargarColores returns each professional with colour
 * and appointment count, and TraerNombreCliente returns a patient's display name.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web;
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;

namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class AgendaMedica : System.Web.UI.Page
    {
        /// <summary>
        /// Replaced on every request by the object stored under Session["Empleado"]; its cdgimnasio
        /// scopes every data query on the page.
        /// </summary>
        global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
        EspecialidadesBll especialidadBll = new EspecialidadesBll();
        AgendaBll agendaBll = new AgendaBll();
        SucursalesBll sucursales = new SucursalesBll();
        /// <summary>
        /// These lists are filled only on the first load and then bound into the dropdowns by the
        /// cargar* methods, which read them, so the lists must be loaded before those methods run.
        /// </summary>
        public List<gim_sucursales> listSucursales = new List<gim_sucursales>();
        public List<gim_empleados> listProfesionales = new List<gim_empleados>();
        public List<tblEspecialidades> listProfesiones = new List<tblEspecialidades>();
        public DataTable dtAgenda = new DataTable();
        /// <summary>
        /// One professional with one specialty and contact data, built row by row in
        /// TraerProfesionalesAgenda and returned as JSON from cargarColores. emp_color holds the
        /// strColorCitas column and cont_citas holds ContCitas.
        /// </summary>
        [Serializable]
        public class ProfesionalSalud
        {
            public int intPkEspecialidad { get; set; }
            public string strDescripcion { get; set; }
            public int intEmpresa { get; set; }
            public int intPkEspecialidadEmpleado { get; set; }
            public int intFkEspecialidad { get; set; }
            public string strIdentificacionEmpleado { get; set; }
            public string strNumeroRegistro { get; set; }
            public bool bitAtenderAltoRiesgo { get; set; }
            public int cdempleado { get; set; }
            public int cdgimnasio { get; set; }
            public string emp_identifi { get; set; }
            public string emp_nombre { get; set; }
            public string emp_primer_apellido { get; set; }
            public string emp_segundo_apellido { get; set; }
            public string emp_telefono { get; set; }
            public string emp_celular { get; set; }
            public string emp_mail { get; set; }
            public bool emp_estado { get; set; }
            public string emp_color { get; set; }
            public string strFirmaDigital { get; set; }
            public int cont_citas { get; set; }
        }

        /// <summary>
        /// Its properties share their names with the agenda columns that crearEventsFiltroFechas
        /// reads from DataRow objects: hours, interval, validity dates, weekday flags, branch and
        /// employee names.
        /// </summary>
        [Serializable]
        public class AgendaProfesional
        {
            public int intPkAgenda { get; set; }
            public string timHoraInicial { get; set; }
            public string timHoraFinal { get; set; }
            public int intIntervalo { get; set; }
            public string datFechaInicialVigencia { get; set; }
            public string datFechaFinalVigencia { get; set; }
            public bool bitLunes { get; set; }
            public bool bitMartes { get; set; }
            public bool bitMiercoles { get; set; }
            public bool bitJueves { get; set; }
            public bool bitViernes { get; set; }
            public bool bitSabado { get; set; }
            public bool bitDomingo { get; set; }
            public int intEmpresa { get; set; }
            public bool bitActivoAgenda { get; set; }
            public string strUsuarioCreacion { get; set; }
            public string datFechaCreacion { get; set; }
            public string strUsuarioModificacion { get; set; }
            public string datFechaModificacion { get; set; }
            public int intPkAgendaProfesional { get; set; }
            public int intIdSucursal { get; set; }
            public string suc_strNombre { get; set; }
            public bool bitActivoAgendaProfesional { get; set; }
            public string strIdentificacionEmpleado { get; set; }
            public string emp_nombre { get; set; }
            public string emp_primer_apellido { get; set; }
            public string emp_segundo_apellido { get; set; }
        }

        /// <summary>
        /// One calendar entry returned to the browser; start and end are "yyyy-MM-ddTHH:mm:ss"
        /// strings assembled by hand, and color is a "#"-prefixed hex value.
        /// </summary>
        [Serializable]
        public class CalendarEvents
        {
            public string id { get; set; }
            public string title { get; set; }
            /// <summary>
            /// Built as the day's date, a literal "T", then a TimeSpan or stored time string, for
            /// example a slot at nine thirty gives "...T09:30:00".
            /// </summary>
            public string start { get; set; }
            public string end { get; set; }
            public string url { get; set; }
            /// <summary>
            /// No event built in this page sets allDay, so it is always sent as false.
            /// </summary>
            public bool allDay { get; set; }
            public string color { get; set; }
        }

        /// <summary>
        /// Resolves the session on every request but loads lookup data only on the first GET;
        /// postbacks skip the loading block entirely.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared at the start of each request so an error message from an earlier round
                // trip is not shown again.
                hdMensajeError.Value = "";

                session_Emp = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    // The redirect check sits inside the !IsPostBack branch, so a postback with an
                    // expired session continues with a null session_Emp.
                    if (session_Emp == null)
                    {
                        // Passing false stops the redirect from aborting the thread, so the return
                        // that follows is what prevents the loading code from running.
                        Response.Redirect(this.ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }
                    else {
                        especialidadBll = new EspecialidadesBll();
                        agendaBll = new AgendaBll();
                        sucursales = new SucursalesBll();
                        // All three lookups are filtered by the session's cdgimnasio, so the
                        // dropdowns only offer branches, professionals and specialties of that
                        // gym.
                        listSucursales = sucursales.listaSucursalesByGym(session_Emp.cdgimnasio);
                        especialidadBll = new EspecialidadesBll();
                        listProfesionales = especialidadBll.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
                        especialidadBll = new EspecialidadesBll();
                        listProfesiones = especialidadBll.listarEspecialidades(session_Emp.cdgimnasio);
                        cargarSucursales();
                        cargarProfesionales();
                        cargarProfesiones();

                        // Default filter range is today to the same day next month, written as
                        // dd/MM/yyyy.
                        txtFechaDesde.Value = DateTime.Now.ToString("dd/MM/yyyy");
                        txtFechaHasta.Value = DateTime.Now.AddMonths(1).ToString("dd/MM/yyyy");
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Binds branch names as text and suc_intpkIdentificacion as value, then puts a "Todas"
        /// entry with value "0" first; DataBind must run before the Insert or binding would drop
        /// the extra item.
        /// </summary>
        public void cargarSucursales()
        {
            try
            {
                ddlSucursales.DataSource = listSucursales;
                ddlSucursales.DataTextField = "suc_strNombre";
                ddlSucursales.DataValueField = "suc_intpkIdentificacion";
                ddlSucursales.DataBind();
                ddlSucursales.Items.Insert(0, new ListItem("Todas", "0"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Items are inserted manually instead of data-bound because the text joins three name
        /// fields.
        /// </summary>
        public void cargarProfesionales()
        {
            try
            {
                ddlProfesionales.Items.Clear();
                foreach (gim_empleados r in listProfesionales)
                {
                    // Each insert goes to index 0, so the dropdown ends up in the reverse order of
                    // listProfesionales; with A, B, C loaded, the list reads C, B, A.
                    ddlProfesionales.Items.Insert(0, new ListItem(r.emp_nombre + ' ' + r.emp_primer_apellido + ' ' + r.emp_segundo_apellido, r.emp_identifi));
                }
                ddlProfesionales.Items.Insert(0, new ListItem("Todos", "0"));
                ddlProfesionales.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pattern as cargarSucursales: description as text, intPkEspecialidad as value, and
        /// "Todas" with value "0" added after DataBind.
        /// </summary>
        public void cargarProfesiones()
        {
            try
            {
                ddlEspecialidad.DataSource = listProfesiones;
                ddlEspecialidad.DataTextField = "strDescripcion";
                ddlEspecialidad.DataValueField = "intPkEspecialidad";
                ddlEspecialidad.DataBind();
                ddlEspecialidad.Items.Insert(0, new ListItem("Todas", "0"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unfiltered variant: every agenda row of the session's gym, reduced by filtrarAgenda to
        /// rows whose validity has not ended.
        /// </summary>
        public static DataTable cargarAgendaProfesionales()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                // Static methods have no page instance, so the session is read through
                // HttpContext.Current; without a session the caller gets null rather than an
                // exception.
                if (session_Emp == null) { return null; }
                DataTable dtAgenda = new DataTable();
                AgendaBll agendaBll = new AgendaBll();
                dtAgenda = agendaBll.consultarAgendaProfesional(session_Emp.cdgimnasio);
                return filtrarAgenda(dtAgenda);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Filtered variant used by generarCitasDisponiblesFiltros. The three strings go straight
        /// to the data layer, in the order gym, branch, employee, specialty, which differs from
        /// this method's parameter order.
        /// </summary>
        public static DataTable cargarAgendaProfesionalesFiltros(String idempleado, string sucursal, string profesion)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) { return null; }
                DataTable dtAgenda = new DataTable();
                AgendaBll agendaBll = new AgendaBll();
                dtAgenda = agendaBll.consultarAgendaProfesionalFiltros(session_Emp.cdgimnasio, sucursal, idempleado, profesion);
                return filtrarAgenda(dtAgenda);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Keeps only agenda rows whose datFechaFinalVigencia falls on today or later. A row ending
        /// yesterday is dropped, and a row ending today is kept.
        /// </summary>
        public static DataTable filtrarAgenda(DataTable dtAgenda)
        {
            try
            {
                // An empty input yields null, not an empty table, and every caller checks for null
                // before going on.
                if (dtAgenda.Rows.Count == 0) { return null; }
                DataTable table = new DataTable();
                // Clone copies the columns without rows, so ImportRow can add the kept rows with
                // their schema intact.
                table = dtAgenda.Clone();
                foreach (DataRow r in dtAgenda.Rows)
                {
                    // The date is parsed from its string form with the thread's culture, and only
                    // the date part is compared, so the time of day has no effect.
                    if (Convert.ToDateTime(r["datFechaFinalVigencia"].ToString()).Date >= DateTime.Now.Date)
                    {
                        table.ImportRow(r);
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Produces two kinds of events. The first loop walks each agenda row day by day and slot
        /// by slot, emitting green "Disponible" slots that are neither booked nor already past. The
        /// second loop emits one event per stored appointment of the same professional and branch
        /// in the range, with duplicates removed.
        /// </summary>
        public static List<CalendarEvents> crearEventsFiltroFechas(DataTable dtAgenda, int cdgimnasio, string Desde, string Hasta)
        {
            try
            {
                // No agenda rows gives null, matching the null convention of filtrarAgenda.
                if (dtAgenda.Rows.Count == 0) { return null; }
                CitasBll citasBll = new CitasBll();
                DataTable dtCitas = new DataTable();
                EmpleadosBll empleadoBll = new EmpleadosBll();
                // All appointments of the gym are loaded once and scanned in memory for each slot
                // and each agenda row below.
                dtCitas = citasBll.consultarCitas(cdgimnasio);

                // Desde and Hasta are parsed with the thread's current culture, so their format
                // must match it; the page fills its inputs as dd/MM/yyyy.
                DateTime d = Convert.ToDateTime(Desde);
                DateTime h = Convert.ToDateTime(Hasta);

                List<CalendarEvents> resultado = new List<CalendarEvents>();
                // Spanish day names are used because the switch below matches agenda weekday flags
                // by the lowercase Spanish name.
                System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("es-ES");

                TimeSpan inicio;
                TimeSpan fin;
                DateTime inicioFecha;
                DateTime finFecha;
                DateTime fecAc = DateTime.Now;
                int intervalo = 0;
                int dias = 0;
                int canInter = 0;
                string diaSemana = string.Empty;
                bool diaTrabaja = false;
                bool cita = false;

                // Each row is one agenda for one professional at one branch; several rows for the
                // same professional are processed independently.
                foreach (DataRow r in dtAgenda.Rows)
                {
                    inicio = TimeSpan.Parse(r["timHoraInicial"].ToString());
                    fin = TimeSpan.Parse(r["timHoraFinal"].ToString());
                    // The effective start is the later of the agenda's start date and Desde, for
                    // example an agenda valid from the 1st with Desde on the 10th starts on the
                    // 10th.
                    inicioFecha = Convert.ToDateTime(r["datFechaInicialVigencia"].ToString()) < d ? d : Convert.ToDateTime(r["datFechaInicialVigencia"].ToString());
                    // The effective end is the earlier of the agenda's end date and Hasta, so the
                    // loop never goes past either limit.
                    finFecha = Convert.ToDateTime(r["datFechaFinalVigencia"].ToString()) < h ? Convert.ToDateTime(r["datFechaFinalVigencia"].ToString()) : h;
                    intervalo = Convert.ToInt32(r["intIntervalo"].ToString());
                    String nom = Convert.ToString(r["emp_nombre"]) + " " + Convert.ToString(r["emp_primer_apellido"]);
                    // Inclusive day count: the 10th to the 12th gives 3. If the clamped end is
                    // before the start, the count is zero or negative and the day loop does not
                    // run.
                    dias = (finFecha.Date - inicioFecha.Date).Days + 1;
                    // Integer division gives the number of whole slots. For example, 08:00 to
                    // 12:00 with a 30-minute interval gives 240 / 30 = 8 slots, and 08:00 to 12:10
                    // still gives 8. An interval of 0 throws DivideByZeroException.
                    canInter = Convert.ToInt32((fin - inicio).TotalMinutes) / intervalo;

                    for (int i = 0; i < dias; i++)
                    {
                        cita = false;
                        // The day name is lowercased so it matches the case labels, for example
                        // "miércoles" or "sábado".
                        diaSemana = cultureInfo.DateTimeFormat.GetDayName(inicioFecha.AddDays(i).DayOfWeek).ToLower();
                        // Days before today get no free slots at all, even when Desde is earlier.
                        if (inicioFecha.AddDays(i).Date >= fecAc.Date)
                        {
                            // Sets cita only when the agenda row's flag for that weekday is true;
                            // any day name not listed leaves cita false.
                            switch (diaSemana)
                            {
                                case "lunes":
                                    if (Convert.ToBoolean(r["bitLunes"].ToString()))
                                        cita = true;
                                    break;
                                case "martes":
                                    if (Convert.ToBoolean(r["bitMartes"].ToString()))
                                        cita = true;
                                    break;
                                case "miércoles":
                                    if (Convert.ToBoolean(r["bitMiercoles"].ToString()))
                                        cita = true;
                                    break;
                                case "jueves":
                                    if (Convert.ToBoolean(r["bitJueves"].ToString()))
                                        cita = true;
                                    break;
                                case "viernes":
                                    if (Convert.ToBoolean(r["bitViernes"].ToString()))
                                        cita = true;
                                    break;
                                case "sábado":
                                    if (Convert.ToBoolean(r["bitSabado"].ToString()))
                                        cita = true;
                                    break;
                                // Both the accented and unaccented spellings of Saturday map to
                                // bitSabado, so either form returned by the culture enables the
                                // day.
                                case "sabado":
                                    if (Convert.ToBoolean(r["bitSabado"].ToString()))
                                        cita = true;
                                    break;
                                case "domingo":
                                    if (Convert.ToBoolean(r["bitDomingo"].ToString()))
                                        cita = true;
                                    break;
                            }

                            // Slots are generated only on days the professional works under this
                            // agenda row.
                            if (cita)
                            {
                                // ini and fn are the current slot's bounds; they restart at the
                                // agenda's start time each day and move forward one interval per
                                // slot.
                                TimeSpan ini = inicio;
                                TimeSpan fn = ini.Add(TimeSpan.FromMinutes(intervalo));
                                // Runs exactly canInter times, and each pass uses up one slot
                                // whether it is booked or free, so the day never goes past the
                                // last whole slot.
                                for (int j = 0; j < canInter; j++)
                                {

                                    bool intercalo = false;
                                    if (dtCitas.Rows.Count > 0)
                                    {
                                        // A slot counts as booked when an appointment for the same
                                        // professional falls on this date and starts exactly at
                                        // ini. A booking at 09:15 in a 09:00/09:30 grid does not
                                        // match, and the 09:00 slot is still shown as free.
                                        foreach (DataRow c in dtCitas.Rows)
                                        {
                                            if (c["strIdentificacionEmpleado"].ToString() != r["strIdentificacionEmpleado"].ToString()) { continue; }
                                            else
                                            {
                                                // On a match the slot bounds move forward one
                                                // interval here, because the free-slot branch that
                                                // normally advances them is skipped.
                                                if (Convert.ToDateTime(c["datFechaCita"].ToString()).Date == inicioFecha.AddDays(i).Date
                                                && TimeSpan.Parse(c["timHoraInicialCita"].ToString()) == ini)
                                                { intercalo = true; ini = fn; fn = ini.Add(TimeSpan.FromMinutes(intervalo)); break; }
                                            }
                                        }
                                    }
                                    // The session is checked again inside the slot loop; if it has
                                    // gone, everything collected so far is discarded and null is
                                    // returned.
                                    global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                                    session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                                    if (session_Emp == null) { return null; }
                                    DataTable dt = ProfesionalAgenda(session_Emp.cdgimnasio, Convert.ToString(r["strIdentificacionEmpleado"]));
                                    // Free slot: the event is filled from the current bounds
                                    // first, and only then are ini and fn moved to the next
                                    // interval.
                                    if (!intercalo)
                                    {
                                        CalendarEvents calendarEvents = new CalendarEvents();
                                        calendarEvents.title = "- Disponible - " + nom;
                                        // TimeSpan text is "hh:mm:ss", which yields strings such
                                        // as "...T08:30:00" that the calendar can read as a local
                                        // time.
                                        calendarEvents.start = inicioFecha.AddDays(i).ToString("yyyy-MM-dd") + "T" + ini;
                                        calendarEvents.end = inicioFecha.AddDays(i).ToString("yyyy-MM-dd") + "T" + fn;
                                        calendarEvents.url = "";
                                        calendarEvents.color = "#2e7d32";
                                        ini = ini.Add(TimeSpan.FromMinutes(intervalo));
                                        fn = ini.Add(TimeSpan.FromMinutes(intervalo));
                                        // At this point ini already holds the slot's end time, so
                                        // on today's date a slot is dropped once it has ended. At
                                        // 10:15, the 09:30 to 10:00 slot is skipped (10:00 <=
                                        // 10:15), while the 10:00 to 10:30 slot is kept.
                                        if (!(ini <= fecAc.TimeOfDay && inicioFecha.AddDays(i).Date == fecAc.Date))
                                        {
                                            resultado.Add(calendarEvents);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Second pass over the same agenda rows, this time emitting the stored
                // appointments instead of free slots.
                foreach (DataRow r in dtAgenda.Rows)
                {
                    inicio = TimeSpan.Parse("00:00:00");
                    // The window covers the whole day, so the time test below accepts any
                    // appointment whose times fall within a normal day.
                    fin = TimeSpan.Parse("23:59:59");
                    String nom = Convert.ToString(r["emp_nombre"]) + " " + Convert.ToString(r["emp_primer_apellido"]);
                    // Professional record used only for its appointment colour; the first row's
                    // strColorCitas is applied to every appointment event of this professional.
                    DataTable dt = ProfesionalAgenda(cdgimnasio, Convert.ToString(r["strIdentificacionEmpleado"]));
                    if (dtCitas.Rows.Count > 0)
                    {
                        foreach (DataRow c in dtCitas.Rows)
                        {
                            // Only appointments of the professional named on the current agenda
                            // row are considered.
                            if (c["strIdentificacionEmpleado"].ToString() == r["strIdentificacionEmpleado"].ToString())
                            {
                                // Compares full DateTime values parsed from strings, unlike the
                                // date-only comparisons in the first loop.
                                if (Convert.ToDateTime(c["datFechaCita"].ToString()) >= Convert.ToDateTime(Desde) &&
                               Convert.ToDateTime(c["datFechaCita"].ToString()) <= Convert.ToDateTime(Hasta))
                                {
                                    if (TimeSpan.Parse(c["timHoraInicialCita"].ToString()) <= fin &&
                                    TimeSpan.Parse(c["timHoraFinalCita"].ToString()) >= inicio)
                                    {
                                        // The appointment must belong to the same branch as the
                                        // agenda row, so a professional with agendas at two
                                        // branches shows each appointment only under its own
                                        // branch's row.
                                        if (c["intIdSucursal"].ToString() == r["intIdSucursal"].ToString())
                                        {
                                            string cli = c["strIdentificacionPaciente"].ToString();
                                            string name = "Cliente: ";
                                            CalendarEvents calendarEvents = new CalendarEvents();
                                            // An empty or "0" patient identification marks a
                                            // blocked slot; any other value is shown as occupied
                                            // with that identification in the title.
                                            if (cli.Trim() == string.Empty || cli.Trim() == "0")
                                            {
                                                calendarEvents.title = "-<<<Cita Bloqueada>>>-";
                                            }
                                            else
                                            {
                                                calendarEvents.title = "- Ocupada - " + name + " " + cli;
                                            }
                                            calendarEvents.start = Convert.ToString(Convert.ToDateTime(c["datFechaCita"]).ToString("yyyy-MM-dd"))
                                            + "T" + c["timHoraInicialCita"].ToString();
                                            calendarEvents.end = Convert.ToString(Convert.ToDateTime(c["datFechaCita"]).ToString("yyyy-MM-dd"))
                                            + "T" + c["timHoraFinalCita"].ToString();
                                            calendarEvents.url = "";
                                            // The stored colour is a bare hex string, so "#" is
                                            // prepended to form a CSS colour.
                                            calendarEvents.color = "#" + dt.Rows[0]["strColorCitas"].ToString();
                                            // The patient identification is passed as the event
                                            // id, so the browser can tell which patient an event
                                            // refers to.
                                            calendarEvents.id = cli;
                                            bool get = false;
                                            // An appointment can match several agenda rows of the
                                            // same professional and branch, for example two
                                            // validity periods, and this scan stops the same event
                                            // from being added twice. Free-slot events have a
                                            // different title, so they never match.
                                            foreach (CalendarEvents cc in resultado)
                                            {
                                                if (cc.start == calendarEvents.start && cc.end == calendarEvents.end && cc.title == calendarEvents.title && cc.color == calendarEvents.color)
                                                {
                                                    get = true;
                                                }
                                            }
                                            if (!get)
                                            {
                                                resultado.Add(calendarEvents);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                return resultado;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Maps each professional row returned by the filtered query to a ProfesionalSalud; a null
        /// table from the data layer is passed through as null.
        /// </summary>
        public static List<ProfesionalSalud> TraerProfesionalesAgenda(int cdgimnasio, string sucursal, string idempleado, string profesion)
        {
            try
            {

                EspecialidadesBll esBll = new EspecialidadesBll();
                DataTable dt = new DataTable();
                dt = esBll.consultarProfesionalesSaludFiltro(cdgimnasio, sucursal, idempleado, profesion);
                if (dt == null) { return null; }
                List<ProfesionalSalud> res = new List<ProfesionalSalud>();
                foreach (DataRow r in dt.Rows)
                {
                    ProfesionalSalud rTemp = new ProfesionalSalud();
                    rTemp.bitAtenderAltoRiesgo = Convert.ToBoolean(r["bitAtenderAltoRiesgo"]);
                    rTemp.cdempleado = Convert.ToInt32(r["cdempleado"]);
                    rTemp.cdgimnasio = Convert.ToInt32(r["cdgimnasio"]);
                    rTemp.emp_celular = r["emp_celular"].ToString();
                    rTemp.emp_estado = Convert.ToBoolean(r["emp_estado"]);
                    rTemp.emp_identifi = r["emp_identifi"].ToString();
                    rTemp.emp_mail = r["emp_mail"].ToString();
                    rTemp.emp_nombre = r["emp_nombre"].ToString();
                    rTemp.emp_primer_apellido = r["emp_primer_apellido"].ToString();
                    rTemp.emp_segundo_apellido = r["emp_segundo_apellido"].ToString();
                    rTemp.emp_telefono = r["emp_telefono"].ToString();
                    // intEmpresa is filled from the same cdgimnasio column as cdgimnasio, so the
                    // two properties always hold the same value.
                    rTemp.intEmpresa = Convert.ToInt32(r["cdgimnasio"].ToString());
                    rTemp.intFkEspecialidad = Convert.ToInt32(r["intFkEspecialidad"]);
                    rTemp.intPkEspecialidad = Convert.ToInt32(r["intPkEspecialidad"]);
                    rTemp.intPkEspecialidadEmpleado = Convert.ToInt32(r["intPkEspecialidadEmpleado"]);
                    rTemp.strDescripcion = r["strDescripcion"].ToString();
                    rTemp.strIdentificacionEmpleado = r["strIdentificacionEmpleado"].ToString();
                    rTemp.strNumeroRegistro = r["strNumeroRegistro"].ToString();
                    // emp_color and cont_citas come from the strColorCitas and ContCitas columns,
                    // which is where cargarColores gets each professional's colour and appointment
                    // count.
                    rTemp.emp_color = r["strColorCitas"].ToString();
                    rTemp.cont_citas = Convert.ToInt32(r["ContCitas"]);
                    res.Add(rTemp);
                }
                return res;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Returns the data-layer table for one professional in one gym, or null when the data
        /// layer returns null.
        /// </summary>
        public static DataTable ProfesionalAgenda(int cdgimnasio, string IdEmpleado)
        {
            try
            {
                EspecialidadesBll especialidadBll = new EspecialidadesBll();
                DataTable dtSaludAux = new DataTable();
                dtSaludAux = especialidadBll.consultarProfesionalSaludId(cdgimnasio, IdEmpleado);
                if (dtSaludAux == null) { return null; }
                return dtSaludAux;
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Entry point shared by the page method: it loads the filtered, still-valid agenda rows,
        /// then expands them over the requested dates. A missing session or an empty agenda yields
        /// null.
        /// </summary>
        public static List<CalendarEvents> generarCitasDisponiblesFiltros(int cdgimnasio, string sucursal, string idempleado, string profesion, string fechaDesde, string fechahasta)
        {
            try
            {
                DataTable dtAgenda = new DataTable();
                dtAgenda = cargarAgendaProfesionalesFiltros(idempleado, sucursal, profesion);
                if (dtAgenda == null) { return null; }
                return crearEventsFiltroFechas(dtAgenda, cdgimnasio, fechaDesde, fechahasta);
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        /// <summary>
        /// Page method callable from client script; it returns one display string for a patient of
        /// the session's gym.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string TraerNombreCliente(string IdCliente)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                // A missing session is raised as an exception with the message "SesionMuerta",
                // which reaches the client as a failed call rather than as a null result.
                if (session_Emp == null) { throw new Exception("SesionMuerta"); }
                gim_clientes datos = new gim_clientes();
                ClientesBll clBll = new ClientesBll();
                datos = clBll.GetClienteByIdentificacionYGym(IdCliente, session_Emp.cdgimnasio);
                // Result looks like "Name First Second - Cel. mobile - Tel. phone"; the name parts
                // are dereferenced with ToString, so they must be non-null on the returned client.
                string response = datos.cli_nombres.ToString() + " " + datos.cli_primer_apellido.ToString()+" "+ datos.cli_segundo_apellido.ToString() +" - Cel. "+datos.cli_celular +" - Tel. "+ datos.cli_telefono;
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Page method behind the calendar: it takes the filter values and date range from the
        /// client and returns the free, booked and blocked events as JSON, or null when there is
        /// nothing to show.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> cargarCitasDisponiblesFiltros(string sucursal, string idempleado, string profesion, string fechaDesde, string fechaHasta)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) { throw new Exception("SesionMuerta"); }
                // The gym always comes from the session and never from the client, so results stay
                // within the logged-in employee's gym.
                return generarCitasDisponiblesFiltros(session_Emp.cdgimnasio, sucursal, idempleado, profesion, fechaDesde, fechaHasta);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Page method returning the filtered professionals with colour and appointment count, from
        /// the same filter values used for the calendar events.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<ProfesionalSalud> cargarColores(string sucursal, string idempleado, string profesion)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) { throw new Exception("SesionMuerta"); }
                return TraerProfesionalesAgenda(session_Emp.cdgimnasio, sucursal, idempleado, profesion);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
