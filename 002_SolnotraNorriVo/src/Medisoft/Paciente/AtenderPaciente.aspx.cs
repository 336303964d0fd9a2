/*
 * Builds a medical appointment agenda and appointment details for the employee stored in the
 * ObjSession under Session["Empleado"]. Each page redirects to the employee default page on a
 * first request that has no session. For the agenda, the static page method cargarAgenda calls
 * crearEvents, which calls citasProfesional, which calls citasGimnasio. That chain loads the gym's
 * appointments, filters them to the logged professional's open appointments at their branch, and
 * maps them to calendar events. On first load, the logged user is checked against the gym's
 * employees with a specialty. The two agenda pages differ in how they report failures and in how
 * they build each event's link.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Solnotra.NorriVo.Medisoft.Paciente
{
    #region
    /// <summary>
    /// On a first request, this page checks that the logged user is a professional with a
    /// specialty. Failed validation only sets a fixed message, and exceptions propagate out of
    /// Page_Load.
    /// </summary>
    public class AtenderPaciente : System.Web.UI.Page
    {
        /// <summary>
        /// Carries an error message to the client. It is reset at the start of every load, so a
        /// message from an earlier request does not survive a postback.
        /// </summary>
        protected HiddenField hdMensajeError;
        #region
        /// <summary>
        /// The initial instance is always overwritten in Page_Load, and becomes null when the
        /// session key is absent.
        /// </summary>
        ObjSession session_Emp = new ObjSession();
        EspecialidadesBll especialidadBll = new EspecialidadesBll();
        /// <summary>
        /// Reassigned by validarProfesionalLogueado, so after validation it holds the gym's
        /// specialist list.
        /// </summary>
        List<gim_empleados> listProfesionales = new List<gim_empleados>();
        #endregion

        #region Eventos
        /// <summary>
        /// Serialized as the result of cargarAgenda, with the property names becoming the keys.
        /// crearEvents sets only title, start, end and url, so id stays 0 and allDay stays false.
        /// </summary>
        [Serializable]
        public class CalendarEvents
        {
            public int id { get; set; }
            public string title { get; set; }
            public string start { get; set; }
            public string end { get; set; }
            public string url { get; set; }
            public bool allDay { get; set; }
        }
        /// <summary>
        /// The order matters: clear the message, read the session, then validate only on a first
        /// request. Postbacks skip the redirect and the validation.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                hdMensajeError.Value = "";
                session_Emp = (ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    if (session_Emp == null)
                    {
                        // Redirect with endResponse false does not stop the page, so the return is
                        // what keeps validation from running without a session.
                        Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }
                    if (!validarProfesionalLogueado())
                        hdMensajeError.Value = "No se encontro";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        #region Metodos
        /// <summary>
        /// Returns true only when some employee in the gym's specialist list has emp_identifi equal
        /// to the session's IdentificacionUsuario. A missing session redirects and returns false,
        /// and a null or empty list also returns false. The scan stops at the first match.
        /// </summary>
        public bool validarProfesionalLogueado()
        {
            try
            {
                if (session_Emp == null) 
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                    return false;
                }
                Boolean Resultado = false;
                especialidadBll = new EspecialidadesBll(session_Emp.cdgimnasio);
                listProfesionales = especialidadBll.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
                if (listProfesionales == null)
                    return false;
                if (listProfesionales.Count == 0)
                    return false;
                foreach (gim_empleados gim in listProfesionales)
                {
                    // String equality is ordinal and exact, so "123" and "0123" do not match.
                    if (gim.emp_identifi == session_Emp.IdentificacionUsuario)
                    {
                        Resultado = true;
                        break;
                    }
                }
                return Resultado;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Static so that the static page methods can reach it without a page instance. It returns
        /// the BLL's detail table for the gym unchanged.
        /// </summary>
        public static DataTable citasGimnasio(int cdgimnasio)
        {
            try
            {
                CitasBll citasBll = new CitasBll();
                return citasBll.consultarCitasDetalle(cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Keeps rows whose employee identification equals idProfesional and whose branch equals
        /// idSucursal, where both bitCancelada and bitAtendida read False. If the gym has no
        /// appointment rows, it returns null. Otherwise it returns a table with the same columns,
        /// which may be empty. For example, a row for employee "A" at branch 2 that is neither
        /// cancelled nor attended is kept for ("A", 2), but dropped once bitAtendida is True.
        /// </summary>
        public static DataTable citasProfesional(int cdgimnasio,int idSucursal, string idProfesional)
        {
            try
            {
                DataTable citas = new DataTable();
                DataTable CitasFiltradas = new DataTable();
                citas = citasGimnasio(cdgimnasio);
                // Clone copies only the schema, giving an empty table with matching columns for
                // ImportRow.
                CitasFiltradas = citas.Clone();
                if (citas.Rows.Count == 0)
                    return null;
                foreach (DataRow drow in citas.Rows)
                {
                    // Each value is converted from its string form. The branch must read as an
                    // integer, and the flags as True or False in any letter case.
                    if (drow["strIdentificacionEmpleado"].ToString() == idProfesional
                        && Convert.ToInt32(drow["intIdSucursal"].ToString()) == idSucursal
                        && Convert.ToBoolean(drow["bitCancelada"].ToString()) == false
                        && Convert.ToBoolean(drow["bitAtendida"].ToString()) == false)
                    {
                        CitasFiltradas.ImportRow(drow);
                    }
                }
                return CitasFiltradas;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Maps the filtered appointments to events, skipping those dated before today on the
        /// server clock. It returns null when the gym has no appointments at all, and an empty list
        /// when none match.
        /// </summary>
        public static List<CalendarEvents> crearEvents(int cdgimnasio, int idSucursal, string idProfesional)
        {
            try
            {
                DataTable Citas = new DataTable();
                List<CalendarEvents> events = new List<CalendarEvents>();
                Citas = citasProfesional(cdgimnasio, idSucursal, idProfesional);
                DateTime hoy = DateTime.Now;
                if (Citas == null)
                    return null;
                foreach (DataRow drow in Citas.Rows)
                {
                    // Only the date parts are compared, so an appointment earlier today is still
                    // included.
                    if (Convert.ToDateTime(drow["datFechaCita"]).Date < hoy.Date)
                    {
                        continue;
                    }
                    CalendarEvents cEvents = new CalendarEvents();
                    // Names are joined with single spaces, so an empty second surname leaves a
                    // trailing space.
                    cEvents.title = drow["cli_nombres"].ToString() + " " + drow["cli_primer_apellido"].ToString() + " " + drow["cli_segundo_apellido"].ToString();
                    // A timHoraInicialCita of "9:30" parses to a TimeSpan that prints as
                    // "09:30:00". This yields "<yyyy-MM-dd>T09:30:00", with no offset.
                    cEvents.start = Convert.ToDateTime(drow["datFechaCita"].ToString()).ToString("yyyy-MM-dd") + "T" + TimeSpan.Parse(drow["timHoraInicialCita"].ToString());
                    cEvents.end = Convert.ToDateTime(drow["datFechaCita"].ToString()).ToString("yyyy-MM-dd") + "T" + TimeSpan.Parse(drow["timHoraFinalCita"].ToString());
                    // A relative link to HistoriaClinica.aspx. The idCita parameter receives the
                    // patient identification, while idReal receives the appointment key intPkCita.
                    cEvents.url = "HistoriaClinica.aspx?idCita=" + drow["strIdentificacionPaciente"].ToString()+"&idReal="+drow["intPkCita"];
                    events.Add(cEvents);
                }
                return events;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// A static page method, so it reads the session through HttpContext.Current. With no
        /// session it returns null, and in this class exceptions propagate to the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> cargarAgenda()
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;
                List<CalendarEvents> Events = new List<CalendarEvents>();
                Events = crearEvents(session_Emp.cdgimnasio, session_Emp.IdSucursal, session_Emp.IdentificacionUsuario);
                return Events;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
    #endregion
    #region
    /// <summary>
    /// Same agenda flow, but failures are reported through hdMensajeError rather than thrown. The
    /// page method also returns null on any exception, and event links are absolute.
    /// </summary>
    public class AtenderPaciente1 : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        #region
        ObjSession session_Emp = new ObjSession();
        EspecialidadesBll especialidadBll = new EspecialidadesBll();
        List<gim_empleados> listProfesionales = new List<gim_empleados>();
        #endregion

        #region Eventos
        [Serializable]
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
                hdMensajeError.Value = "";
                session_Emp = (ObjSession)Session["Empleado"];
                // Only first requests are validated. Postbacks just refresh session_Emp and clear
                // the message.
                if (!IsPostBack)
                {
                    if (session_Emp == null)
                    {
                        Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }
                    // This exception is caught below, so a failed validation shows as
                    // "Error,return".
                    if (!validarProfesionalLogueado())
                        throw new Exception("return");
                }
            }
            catch (Exception ex)
            {
                // Catches everything from this handler, including the rethrow from
                // validarProfesionalLogueado, and prefixes the message with "Error,".
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        #endregion
        #region Metodos
        /// <summary>
        /// Matches the logged identification against the gym's specialists exactly like the other
        /// page. However, an empty list here throws "return", which Page_Load shows as
        /// "Error,return", the same message as a failed match.
        /// </summary>
        public bool validarProfesionalLogueado()
        {
            try
            {
                if (session_Emp == null)
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                    return false;
                }
                Boolean Resultado = false;
                // Built without the gym code, which is passed only to EmpleadosConEspecialidad.
                especialidadBll = new EspecialidadesBll();
                listProfesionales = especialidadBll.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
                if (listProfesionales.Count == 0)
                    throw new Exception("return");
                foreach (gim_empleados gim in listProfesionales)
                {
                    if (gim.emp_identifi == session_Emp.IdentificacionUsuario)
                    {
                        Resultado = true;
                        break;
                    }
                }
                return Resultado;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Static wrapper returning the BLL's appointment detail table for the gym unchanged.
        /// </summary>
        public static DataTable citasGimnasio(int cdgimnasio)
        {
            try
            {
                CitasBll citasBll = new CitasBll();
                return citasBll.consultarCitasDetalle(cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Applies the same filter as the other page: the same professional and branch, not
        /// cancelled and not attended. It returns null when the gym has no appointments, and a
        /// same-schema table otherwise.
        /// </summary>
        public static DataTable citasProfesional(int cdgimnasio, int idSucursal, string idProfesional)
        {
            try
            {
                DataTable citas = new DataTable();
                DataTable CitasFiltradas = new DataTable();
                citas = citasGimnasio(cdgimnasio);
                CitasFiltradas = citas.Clone();
                if (citas.Rows.Count == 0)
                    return null;
                foreach (DataRow drow in citas.Rows)
                {
                    if (drow["strIdentificacionEmpleado"].ToString() == idProfesional
                        && Convert.ToInt32(drow["intIdSucursal"].ToString()) == idSucursal
                        && Convert.ToBoolean(drow["bitCancelada"].ToString()) == false
                        && Convert.ToBoolean(drow["bitAtendida"].ToString()) == false)
                    {
                        CitasFiltradas.ImportRow(drow);
                    }
                }
                return CitasFiltradas;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Skips appointments dated before today. It returns null when the gym has no appointments,
        /// and otherwise a possibly empty list.
        /// </summary>
        public static List<CalendarEvents> crearEvents(int cdgimnasio, int idSucursal, string idProfesional)
        {
            try
            {
                DataTable Citas = new DataTable();
                List<CalendarEvents> events = new List<CalendarEvents>();
                Citas = citasProfesional(cdgimnasio, idSucursal, idProfesional);
                DateTime hoy = DateTime.Now;
                if(Citas == null)
                    return null;
                foreach (DataRow drow in Citas.Rows)
                {
                    if (Convert.ToDateTime(drow["datFechaCita"]).Date < hoy.Date)
                    {
                        continue;
                    }
                    CalendarEvents cEvents = new CalendarEvents();
                    cEvents.title = drow["cli_nombres"].ToString() + " " + drow["cli_primer_apellido"].ToString() + " " + drow["cli_segundo_apellido"].ToString();
                    cEvents.start = Convert.ToDateTime(drow["datFechaCita"].ToString()).ToString("yyyy-MM-dd") + "T" + TimeSpan.Parse(drow["timHoraInicialCita"].ToString());
                    cEvents.end = Convert.ToDateTime(drow["datFechaCita"].ToString()).ToString("yyyy-MM-dd") + "T" + TimeSpan.Parse(drow["timHoraFinalCita"].ToString());
                    // The link is built from the request's scheme, host and port, then the
                    // application path, then the clinical history page. The query string has a
                    // fixed type=1, idAppointment from intPkCita, idClient from the patient
                    // identification, and id from the gym code. It depends on a live request
                    // through HttpContext.Current.
                    cEvents.url = System.Web.HttpContext.Current.Request.Url.GetLeftPart(System.UriPartial.Authority)
                        + System.Web.HttpContext.Current.Request.ApplicationPath
                        + "/Empleado/ModuloMedico/HistoriaClinica.aspx?type=1"
                        + "&idAppointment=" + drow["intPkCita"]
                        + "&idClient=" + drow["strIdentificacionPaciente"].ToString()
                        + "&id=" + cdgimnasio;
                    events.Add(cEvents);
                }
                return events;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Any exception becomes null, so the client receives the same value for an error as for a
        /// missing session or a gym without appointments.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<CalendarEvents> cargarAgenda()
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;
                List<CalendarEvents> Events = new List<CalendarEvents>();
                Events = crearEvents(session_Emp.cdgimnasio, session_Emp.IdSucursal ,session_Emp.IdentificacionUsuario);
                return Events;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
    }
    #endregion
    /* Detalle de paciente */
    public class DetalleHistoriaClinica : System.Web.UI.Page
    {
        /// <summary>
        /// Belongs to a page that shows a patient's appointment details. Its Page_Load never writes
        /// to this field.
        /// </summary>
        protected HiddenField hdMensajeError;
        #region
        ObjSession session_Emp = new ObjSession();
        /// <summary>
        /// Holds one appointment as returned by cargarDatosCita. planVigente and
        /// vencimientoPlanVigente are never set there, so they serialize as null.
        /// </summary>
        [Serializable]
        public class DatosCita
        {
            public string nombreProfesional { get; set; }
            public string especialidad { get; set; }
            public string fechaCita { get; set; }
            public string horaCita { get; set; }
            public int numeroCita { get; set; }
            public string planVigente { get; set; }
            public string vencimientoPlanVigente { get; set; }
            public int cdGimnasio { get; set; }
            public string Identificacion { get; set; }
            public int idCita { get; set; }

        }
        #endregion

        #region Eventos
        /// <summary>
        /// Only redirects a first request that lacks a session, and performs no other check.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            session_Emp = (ObjSession)Session["Empleado"];
            if (!IsPostBack)
            {
                if (session_Emp == null)
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                    return;
                }
            }
        }

        #endregion
        #region Métodos    
        /// <summary>
        /// Loads appointment details for the session's gym and the given patient identification,
        /// with one DatosCita per row. It returns null without a session or on any exception, and
        /// an empty list when there are no rows.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DatosCita> cargarDatosCita(string identificacion)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;
                List<DatosCita> datosCita = new List<DatosCita>();
                CitasBll citasBll = new CitasBll();
                DataTable dtCitas = new DataTable();
                dtCitas = citasBll.consultarCitasDetalle(session_Emp.cdgimnasio, identificacion);
                if (dtCitas.Rows.Count > 0)
                {
                    foreach (DataRow drow in dtCitas.Rows)
                    {
                        DatosCita cita = new DatosCita();
                        cita.nombreProfesional = drow["emp_nombre"].ToString() + " " + drow["emp_primer_apellido"].ToString() + " " + drow["emp_segundo_apellido"].ToString();
                        cita.especialidad = drow["strDescripcion"].ToString();
                        // ToShortDateString uses the server's current culture, so the date format
                        // depends on it.
                        cita.fechaCita = Convert.ToDateTime(drow["datFechaCita"].ToString()).ToShortDateString();
                        cita.horaCita = drow["timHoraCita"].ToString();
                        // numeroCita and idCita are both read from intPkConsulta, so they always
                        // hold the same value.
                        cita.numeroCita = Convert.ToInt32(drow["intPkConsulta"]);
                        // Read from the row's intEmpresa column, not from the session.
                        cita.cdGimnasio = Convert.ToInt32(drow["intEmpresa"]);
                        cita.Identificacion = drow["strIdentificacionPaciente"].ToString();
                        cita.idCita = Convert.ToInt32(drow["intPkConsulta"]);
                        datosCita.Add(cita);
                    }
                }
                return datosCita;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the client's latest plan for the gym. A null result is turned into the exception
        /// "No se encontro plan de usuario", so callers never receive null.
        /// </summary>
        public static gim_planes_usuario ultimoPlanUsuario(string identificacion, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioBll planes = new PlanesUsuarioBll();
                gim_planes_usuario planUsuario = new gim_planes_usuario();
                planUsuario = planes.GetUltimoPlanDelCliente(identificacion, cdgimnasio);
                if (planUsuario == null)
                    throw new Exception("No se encontro plan de usuario");
                return planUsuario;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Passes codPlan before cdgimnasio to GetPlanByIdPlan, the reverse of this method's
        /// parameter order. Its result, null included, is returned without a check.
        /// </summary>
        public static gim_planes detallePlanUsuario(int cdgimnasio, int codPlan)
        {
            try
            {
                PlanesBll planesBll = new PlanesBll();
                return planesBll.GetPlanByIdPlan(codPlan, cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
