/*
 * Backs an ASP.NET Web Forms page where health professionals are set up and given weekly agendas,
 * always scoped to the gym held in the session. On the first GET, Page_Load loads specialties,
 * modules, employees, branches and the gym's agenda table through the BLL classes, then fills the
 * dropdowns from those lists. The save button validates the form and rejects a schedule that would
 * collide with one already stored for the same professional. It then inserts an agenda row,
 * followed by a row tying that agenda to a professional and a branch. Static page methods serve
 * client calls that assign, edit or remove a specialty, list agendas and professionals, delete an
 * agenda and enable or disable a professional. Every entry point first reads the "Empleado"
 * session object and uses its cdgimnasio; messages travel as "Kind,text" strings, either in
 * hdMensajeError or as return values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Newtonsoft.Json;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Medisoft.Citas
{
    public partial class Agenda : System.Web.UI.Page
    {
        #region Atributos
        /// <summary>
        /// Session object for the signed-in employee. Each handler replaces it with
        /// Session["Empleado"] before reading cdgimnasio or NombreUsuario, so the instance created
        /// here is never the one used for queries.
        /// </summary>
        private global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
        /// <summary>
        /// Lists filled by Page_Load on the first request and read by the cargar* methods. Each
        /// request gets a new page instance, so on postbacks these lists start empty unless a
        /// handler refills them, as btnGuardarAgenda_Click does for the employee lists.
        /// </summary>
        public List<global::NorriVo.Core.DAL.tblEspecialidades> listEspecialidades = new List<global::NorriVo.Core.DAL.tblEspecialidades>();
        public List<global::NorriVo.Core.Entidades.eModuleMedicalModule> listModule = new List<global::NorriVo.Core.Entidades.eModuleMedicalModule>();
        public List<global::NorriVo.Core.DAL.gim_empleados> listEmpleadosSinEspeciaslidad = new List<global::NorriVo.Core.DAL.gim_empleados>();
        public List<global::NorriVo.Core.DAL.gim_empleados> listEmpleadosGimnasio = new List<global::NorriVo.Core.DAL.gim_empleados>();
        public List<global::NorriVo.Core.DAL.gim_empleados> listEmpleadosConEspecialidad = new List<global::NorriVo.Core.DAL.gim_empleados>();
        public List<global::NorriVo.Core.DAL.gim_sucursales> listSucursales = new List<global::NorriVo.Core.DAL.gim_sucursales>();
        /// <summary>
        /// Joined agenda, professional-link and branch rows for the gym, loaded once in Page_Load.
        /// validarRegistroAgenda and the web methods run the same query again instead of reading
        /// this field.
        /// </summary>
        public DataTable dtAgenda = new DataTable();
        public string ListEmpleados = "";
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared at the start of every request so a message from an earlier postback is
                // not carried over. Handlers write it as "Error,..." or "Exitoso,...".
                hdMensajeError.Value = "";
                // A missing session gives null here. Only the first request acts on it below;
                // postbacks rely on each button handler's own check.
                session_Emp = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                if (!IsPostBack)
                {
                    if (session_Emp == null)
                    {
                        // Passing false lets the response finish instead of aborting the thread.
                        // The return that follows is what keeps the loading code from running with
                        // a null session.
                        Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                        return;
                    }

                    //Instanciamos las entidades y BLL
                    global::NorriVo.Core.BLL.ModuleMedicalModuleBll obj_ModuleMedicalModule = new ModuleMedicalModuleBll();
                    global::NorriVo.Core.DAL.tblEspecialidades registroDataAccess = new global::NorriVo.Core.DAL.tblEspecialidades();
                    global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                    AgendaBll agendaBLL = new AgendaBll(session_Emp.cdgimnasio);
                    global::NorriVo.Core.DAL.tblAgenda agendaDataAccess = new global::NorriVo.Core.DAL.tblAgenda();
                    global::NorriVo.Core.DAL.tblAgendaProfesional agendaProDataAccess = new global::NorriVo.Core.DAL.tblAgendaProfesional();
                    global::NorriVo.Core.BLL.SucursalesBll sucursalesBLL = new global::NorriVo.Core.BLL.SucursalesBll(session_Emp.cdgimnasio);

                    //Consultas
                    listEspecialidades = registroBLL.listarEspecialidades(session_Emp.cdgimnasio);
                    // These modules, not listEspecialidades, are what cargarEspecialidades binds
                    // to ddlEspecialidad.
                    listModule = obj_ModuleMedicalModule.getModuleMedical();
                    listEmpleadosSinEspeciaslidad = registroBLL.EmpleadosSinEspecialidad(session_Emp.cdgimnasio);
                    listEmpleadosConEspecialidad = registroBLL.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
                    listEmpleadosGimnasio = registroBLL.EmpleadosGimnasio(session_Emp.cdgimnasio);
                    listSucursales = sucursalesBLL.listaSucursalesByGym(session_Emp.cdgimnasio);
                    // Kept in dtAgenda for the page; the overlap check does not reuse it.
                    dtAgenda = agendaBLL.consultarAgendaProfesional(session_Emp.cdgimnasio);

                    //Funciones para cargar los controles
                    cargarEspecialidades();
                    // Binding runs only after every query has finished, so each cargar* method
                    // finds its list already filled. If any query throws, no dropdown is bound and
                    // the catch below reports the error.
                    cargarSucursales();
                    cargarEmpleados();
                    cargarProfesionales();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one raised inside a BLL call, becomes "Error," plus the
                // exception message instead of an error page.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        #region Métodos
        /// <summary>
        /// Looks up a specialty record by id for the session's gym. It reads
        /// HttpContext.Current.Session because a static method has no page instance. With no
        /// session, session_Emp is null and reading cdgimnasio throws a NullReferenceException,
        /// which the catch passes on to the caller.
        /// </summary>
        public static DataTable consultaRegistro(int id)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

                DataTable dt_registro = new DataTable();
                global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                dt_registro = registroBLL.consultarRegistroDatos(id, session_Emp.cdgimnasio);
                return dt_registro;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Takes the gym id as an argument instead of reading the session, so the caller decides
        /// the scope; cargarDatosEditar passes the session's cdgimnasio.
        /// </summary>
        public static global::NorriVo.Core.Entidades.ProfesionalSalud listaRegistroEditar(int id, int cdgimnasio)
        {

            global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(cdgimnasio);
            return registroBLL.getRegisterByIDGym(id, cdgimnasio);
        }

        #region agenda
        /// <summary>
        /// Saves a new agenda in two inserts: first the agenda row (hours, interval, validity
        /// range, weekdays), then the row linking it to a professional and a branch through the id
        /// the first insert returns. Each validation failure throws, and the catch turns it into an
        /// "Error," message, so nothing is written unless both checks pass.
        /// </summary>
        protected void btnGuardarAgenda_Click(object sender, EventArgs e)
        {
            try
            {
                // Read again on every postback, because the field belongs to a page instance
                // created fresh for this request.
                session_Emp = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                if (session_Emp == null)
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                    return;
                }

                // Must run before the overlap check. validarRegistroAgenda parses the hour and
                // date boxes without checking them, and here empty, malformed or reversed values
                // are rejected first.
                validarFormAgendaProfesional();
                if (!validarRegistroAgenda(session_Emp.cdgimnasio))
                    throw new Exception("No se puede guardar esta agenda porque las fechas o los horarios de las citas se cruzarian");

                AgendaBll agendaBLL = new AgendaBll(session_Emp.cdgimnasio);
                global::NorriVo.Core.DAL.tblAgenda agendaDataAccess = new global::NorriVo.Core.DAL.tblAgenda();
                global::NorriVo.Core.DAL.tblAgendaProfesional agendaProDataAccess = new global::NorriVo.Core.DAL.tblAgendaProfesional();

                // Parses the same text the validation already accepted, so these conversions see
                // well-formed values.
                agendaDataAccess.timHoraInicial = TimeSpan.Parse(txtHoraInicial.Text);
                agendaDataAccess.timHoraFinal = TimeSpan.Parse(txtHoraFinal.Text);
                // Uses the option's displayed text, not its value, so each interval option's text
                // must be a plain integer such as "30". The placeholder is already rejected by the
                // value check during validation.
                agendaDataAccess.intIntervalo = Convert.ToInt32(ddlIntervaloCita.SelectedItem.Text);
                agendaDataAccess.datFechaInicialVigencia = Convert.ToDateTime(txtVigenciaInicial.Text);
                agendaDataAccess.datFechaFinalVigencia = Convert.ToDateTime(txtVigenciaFinal.Text);
                agendaDataAccess.bitLunes = chkLunes.Checked;
                agendaDataAccess.bitMartes = chkMartes.Checked;
                agendaDataAccess.bitMiercoles = chkMiercoles.Checked;
                agendaDataAccess.bitJueves = chkJueves.Checked;
                agendaDataAccess.bitViernes = chkViernes.Checked;
                agendaDataAccess.bitSabado = chkSabado.Checked;
                agendaDataAccess.bitDomingo = chkDomingo.Checked;
                agendaDataAccess.intEmpresa = session_Emp.cdgimnasio;

                // New agendas are always created active, stamped with the session user and the
                // server's current time.
                agendaDataAccess.bitActivo = true;
                agendaDataAccess.strUsuarioCreacion = session_Emp.NombreUsuario;
                agendaDataAccess.datFechaCreacion = DateTime.Now;

                // Insertar en la tabla agenda
                int id = agendaBLL.insertarAgenda(agendaDataAccess);
                agendaProDataAccess.intFkAgenda = id;
                // ddlProfesionales values are employee identification strings set in
                // cargarProfesionales. ddlSucursales values are branch keys bound in
                // cargarSucursales.
                agendaProDataAccess.strIdentificacionEmpleado = ddlProfesionales.SelectedItem.Value.ToString();
                agendaProDataAccess.intIdSucursal = Convert.ToInt32(ddlSucursales.SelectedItem.Value.ToString());
                agendaProDataAccess.intEmpresa = session_Emp.cdgimnasio;

                agendaProDataAccess.bitActivo = true;
                agendaProDataAccess.strUsuarioCreacion = session_Emp.NombreUsuario;
                agendaProDataAccess.datFechaCreacion = DateTime.Now;

                // Insertar agenda profesional
                agendaBLL.insertarAgendaProfesional(agendaProDataAccess);
                // Clears the form, then reloads the employee lists that started empty on this
                // postback. cargarProfesionales clears ddlProfesionales and rebuilds it from
                // listEmpleadosConEspecialidad.
                limpiarFormAgendaProfesional();
                global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                listEmpleadosSinEspeciaslidad = registroBLL.EmpleadosSinEspecialidad(session_Emp.cdgimnasio);
                listEmpleadosConEspecialidad = registroBLL.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
                cargarProfesionales();
                // Set last, so it only appears when both inserts and the reload succeeded.
                hdMensajeError.Value = "Exitoso,La agenda se registró correctamente";
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Only reloads the two employee lists for the session's gym. It does not rebind any
        /// dropdown or clear the form.
        /// </summary>
        protected void btnCancelar2_Click(object sender, EventArgs e)
        {
            try
            {
                session_Emp = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                if (session_Emp == null)
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                    return;
                }

                global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                listEmpleadosSinEspeciaslidad = registroBLL.EmpleadosSinEspecialidad(session_Emp.cdgimnasio);
                listEmpleadosConEspecialidad = registroBLL.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Binds ddlEspecialidad to the medical modules, using name as the text and moduleID as the
        /// value. The "Seleccionar" item with value -1 is inserted after DataBind, because binding
        /// replaces the items and would drop it; validation treats -1 as no choice.
        /// </summary>
        public void cargarEspecialidades()
        {
            ddlEspecialidad.DataSource = listModule;
            ddlEspecialidad.DataTextField = "name";
            ddlEspecialidad.DataValueField = "moduleID";
            ddlEspecialidad.DataBind();
            ddlEspecialidad.Items.Insert(0, new ListItem("Seleccionar", "-1"));
        }

        /// <summary>
        /// Builds ddlEmpleados by hand from listEmpleadosGimnasio, showing first name and both
        /// surnames with the identification as the value. Each Insert(0, ...) puts the new item on
        /// top, so employees A, B, C appear as C, B, A. The placeholder is inserted last so it ends
        /// up first.
        /// </summary>
        public void cargarEmpleados()
        {
            ddlEmpleados.Items.Clear();
            foreach (var item in listEmpleadosGimnasio)
            {
                // The three name parts are joined with single spaces no matter what, so a missing
                // second surname leaves a trailing space, e.g. "Ana Ruiz ".
                ddlEmpleados.Items.Insert(0, new ListItem(item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido, item.emp_identifi));
            }
            ddlEmpleados.Items.Insert(0, new ListItem("Seleccionar", "-1"));
            ddlEmpleados.DataBind();
        }

        /// <summary>
        /// Binds branches with suc_strNombre as text and suc_intpkIdentificacion as value, then
        /// puts the -1 placeholder on top.
        /// </summary>
        public void cargarSucursales()
        {
            ddlSucursales.DataSource = listSucursales;
            ddlSucursales.DataTextField = "suc_strNombre";
            ddlSucursales.DataValueField = "suc_intpkIdentificacion";
            ddlSucursales.DataBind();
            ddlSucursales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
        }

        /// <summary>
        /// Same reverse-order build as cargarEmpleados, but from employees who have a specialty.
        /// The Clear call keeps repeated calls after a save from duplicating entries.
        /// </summary>
        public void cargarProfesionales()
        {
            ddlProfesionales.Items.Clear();
            foreach (var item in listEmpleadosConEspecialidad)
            {
                ddlProfesionales.Items.Insert(0, new ListItem(item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido, item.emp_identifi));
            }
            ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
            ddlProfesionales.DataBind();
        }

        /// <summary>
        /// Index 0 picks the first item of each dropdown, which for branches and professionals is
        /// the "Seleccionar" placeholder, so a second save without a new choice fails validation.
        /// </summary>
        public void limpiarFormAgendaProfesional()
        {
            ddlSucursales.SelectedIndex = 0;
            ddlProfesionales.SelectedIndex = 0;
            txtHoraInicial.Text = string.Empty;
            txtHoraFinal.Text = string.Empty;
            ddlIntervaloCita.SelectedIndex = 0;
            txtVigenciaInicial.Text = string.Empty;
            txtVigenciaFinal.Text = string.Empty;
            chkLunes.Checked = false;  // Reiniciar lunes
            chkMartes.Checked = false;  // Reiniciar martes
            chkMiercoles.Checked = false;  // Reiniciar miércoles
            chkJueves.Checked = false;  // Reiniciar jueves
            chkViernes.Checked = false;  // Reiniciar viernes
            chkSabado.Checked = false;  // Reiniciar sábado
            chkDomingo.Checked = false;
        }

        /// <summary>
        /// Checks the agenda form in a fixed order and throws on the first problem with a Spanish
        /// message that the caller shows. Returning normally means every field is filled and both
        /// ranges are ordered. The -1 comparisons match the placeholders added by the cargar*
        /// methods.
        /// </summary>
        public void validarFormAgendaProfesional()
        {
            if (ddlSucursales.SelectedItem.Value == "-1")
                throw new Exception("Por favor seleccionar una sucursal");
            if (ddlProfesionales.SelectedItem.Value == "-1")
                throw new Exception("Por favor seleccionar un profesional");
            // Hours are trimmed before the emptiness test, so input of only spaces counts as
            // empty. The date boxes are tested without trimming.
            if (String.IsNullOrEmpty(txtHoraInicial.Text.Trim()))
                throw new Exception("El campo hora inicial es obligatorio");
            if (String.IsNullOrEmpty(txtHoraFinal.Text.Trim()))
                throw new Exception("El campo hora final es obligatorio");
            if (ddlIntervaloCita.SelectedItem.Value == "-1")
                throw new Exception("Por favor seleccionar un intervalo de cita");
            if (String.IsNullOrEmpty(txtVigenciaInicial.Text))
                throw new Exception("El campo vigencia inicial es obligatorio");
            if (String.IsNullOrEmpty(txtVigenciaFinal.Text))
                throw new Exception("El campo vigencia final es obligatorio");
            // At least one weekday must be checked; otherwise the agenda would never produce a
            // slot and the overlap check would find no shared day.
            if (!chkLunes.Checked && !chkMartes.Checked && !chkMiercoles.Checked && !chkJueves.Checked && !chkViernes.Checked && !chkSabado.Checked && !chkDomingo.Checked)
                throw new Exception("Por favor seleccionar un dia de atención");
            // Equal and reversed hours are rejected separately so each gets its own message. After
            // both checks the start is strictly before the end: 08:00–12:00 passes, 12:00–08:00
            // fails, and a range over midnight such as 22:00–02:00 is refused.
            if (TimeSpan.Parse(txtHoraInicial.Text) == TimeSpan.Parse(txtHoraFinal.Text))
                throw new Exception("La hora inicial no puede ser igual a la hora final");
            if (TimeSpan.Parse(txtHoraInicial.Text) > TimeSpan.Parse(txtHoraFinal.Text))
                throw new Exception("La hora final debe ser mayor a la hora inicial");
            // Dates are compared by day only and equality is allowed, so a validity range of a
            // single day, with the same date in both boxes, passes.
            if ((Convert.ToDateTime(txtVigenciaInicial.Text)).Date > (Convert.ToDateTime(txtVigenciaFinal.Text)).Date)
                throw new Exception("La vigencia final debe ser mayor a la vigencia inicial");
        }

        /// <summary>
        /// Returns false when the new schedule collides with an agenda already stored for the same
        /// professional in this gym, and true otherwise. A stored row collides only when three
        /// things hold at once: the validity dates overlap, the hours overlap, and at least one
        /// weekday is checked in both. All of the gym's agenda rows are fetched and then filtered
        /// by employee in memory.
        /// </summary>
        public bool validarRegistroAgenda(int cdgimnasio)
        {
            DataTable dt_agenda = new DataTable();
            AgendaBll agendaBLL = new AgendaBll(cdgimnasio);
            dt_agenda = agendaBLL.consultarAgendaProfesional(cdgimnasio);
            // With no stored agendas there is nothing to collide with.
            if (dt_agenda.Rows.Count == 0)
                return true;
            else
            {
                string idEmpleado = ddlProfesionales.SelectedItem.Value;
                DateTime vigenciaInicialLocal = Convert.ToDateTime(txtVigenciaInicial.Text).Date;
                DateTime vigenciaFinalLocal = Convert.ToDateTime(txtVigenciaFinal.Text).Date;
                TimeSpan horaInicialLocal = TimeSpan.Parse(txtHoraInicial.Text);
                TimeSpan horaFinalLocal = TimeSpan.Parse(txtHoraFinal.Text);
                //dias
                bool lunes = chkLunes.Checked;
                bool martes = chkMartes.Checked;
                bool miercoles = chkMiercoles.Checked;
                bool jueves = chkJueves.Checked;
                bool viernes = chkViernes.Checked;
                bool sabado = chkSabado.Checked;
                bool domingo = chkDomingo.Checked;

                string idEmpleadoBBDD = string.Empty;
                DateTime vigenciaInicialBBDD, vigenciaFinalBBDD;
                TimeSpan horaInicialBBDD, horaFinalBBDD;

                foreach (DataRow row in dt_agenda.Rows)
                {
                    // Identification strings are compared exactly. Rows for other professionals
                    // are skipped, so two professionals may share the same hours and days.
                    idEmpleadoBBDD = row["strIdentificacionEmpleado"].ToString();
                    if (idEmpleadoBBDD == idEmpleado)
                    {
                        vigenciaInicialBBDD = Convert.ToDateTime(row["datFechaInicialVigencia"]).Date;
                        vigenciaFinalBBDD = Convert.ToDateTime(row["datFechaFinalVigencia"]).Date;
                        horaInicialBBDD = TimeSpan.Parse(row["timHoraInicial"].ToString());
                        horaFinalBBDD = TimeSpan.Parse(row["timHoraFinal"].ToString());
                        // Date overlap, inclusive at both ends: the new start or end falls inside
                        // the stored range, or the new range covers it. Example: stored days 1–31
                        // and new days 31–45 overlap because day 31 equals the stored end; new
                        // days 32–45 do not.
                        if ((vigenciaInicialLocal >= vigenciaInicialBBDD && vigenciaInicialLocal <= vigenciaFinalBBDD)
                            || (vigenciaFinalLocal >= vigenciaInicialBBDD && vigenciaFinalLocal <= vigenciaFinalBBDD)
                            || (vigenciaInicialLocal <= vigenciaInicialBBDD && vigenciaFinalLocal >= vigenciaFinalBBDD))
                        {
                            // Same inclusive test for hours, so ranges that only touch count as a
                            // collision. Stored 08:00–12:00 and new 12:00–14:00 share 12:00 and
                            // are rejected if they also share a weekday, while new 13:00–14:00 is
                            // accepted.
                            if ((horaInicialLocal >= horaInicialBBDD && horaInicialLocal <= horaFinalBBDD)
                                || (horaFinalLocal >= horaInicialBBDD && horaFinalLocal <= horaFinalBBDD)
                                || (horaInicialLocal <= horaInicialBBDD && horaFinalLocal >= horaFinalBBDD))
                            {
                                // Sharing any single weekday is enough to reject. New Monday and
                                // Wednesday against stored Wednesday and Friday fails on
                                // Wednesday; new Monday alone would pass.
                                if (chkLunes.Checked && Convert.ToBoolean(row["bitLunes"]))
                                    return false;
                                if (chkMartes.Checked && Convert.ToBoolean(row["bitMartes"]))
                                    return false;
                                if (chkMiercoles.Checked && Convert.ToBoolean(row["bitMiercoles"]))
                                    return false;
                                if (chkJueves.Checked && Convert.ToBoolean(row["bitJueves"]))
                                    return false;
                                if (chkViernes.Checked && Convert.ToBoolean(row["bitViernes"]))
                                    return false;
                                if (chkSabado.Checked && Convert.ToBoolean(row["bitSabado"]))
                                    return false;
                                if (chkDomingo.Checked && Convert.ToBoolean(row["bitDomingo"]))
                                    return false;
                            }
                        }
                    }
                }
                // Reached only when no row for this professional meets all three conditions.
                return true;
            }
        }
        #endregion

        #endregion

        #region Web Methods
        /// <summary>
        /// Client endpoint that assigns a specialty to an employee. dato is a JSON array and only
        /// its first element is read, using the fields idEmpleado, idEspecialidad, nRegistro,
        /// riesgo, colorcitas and firmaDigital. It returns "Reload,&lt;login url&gt;" when the
        /// session is gone, "Error,&lt;message&gt;" for any exception including an existing
        /// assignment, and "Exitoso,..." after the insert.
        /// </summary>
        [WebMethod]
        public static string guardarConfigEspecialidad(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return "Reload," + VirtualPathUtility.ToAbsolute("~/Empleado/Default.aspx");

                // Deserialized without a target type, so fields are read dynamically. A missing
                // field makes its .Value access throw, and the catch returns that as "Error,".
                dynamic array = JsonConvert.DeserializeObject(dato);

                //Instanciamos dataaccess y bll
                global::NorriVo.Core.DAL.tblEspecialidades registroDataAccess = new global::NorriVo.Core.DAL.tblEspecialidades();
                global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                global::NorriVo.Core.DAL.tblEspecialidadEmpleado especialidadEmpleadoDataAccess = new global::NorriVo.Core.DAL.tblEspecialidadEmpleado();
                List<global::NorriVo.Core.DAL.tblEspecialidadEmpleado> listProfSalud = new List<global::NorriVo.Core.DAL.tblEspecialidadEmpleado>();

                // Validar que el empleado no tenga ya una especialidad
                listProfSalud = registroBLL.EmpleadosConEspecialidadXIdentificacion(session_Emp.cdgimnasio, array[0].idEmpleado.Value);
                if (listProfSalud.Count > 0)
                    throw new Exception("El empleado ya tiene asignada una profesión");

                // Insertar especialidad empleado
                especialidadEmpleadoDataAccess.intFkEspecialidad = Convert.ToInt32(array[0].idEspecialidad.Value);
                especialidadEmpleadoDataAccess.strIdentificacionEmpleado = array[0].idEmpleado.Value;
                especialidadEmpleadoDataAccess.strNumeroRegistro = array[0].nRegistro.Value;
                especialidadEmpleadoDataAccess.bitAtenderAltoRiesgo = Convert.ToBoolean(array[0].riesgo.Value);

                especialidadEmpleadoDataAccess.intEmpresa = session_Emp.cdgimnasio;
                especialidadEmpleadoDataAccess.strUsuarioCreacion = session_Emp.NombreUsuario;
                especialidadEmpleadoDataAccess.datFechaCreacion = DateTime.Now;
                especialidadEmpleadoDataAccess.strColorCitas = array[0].colorcitas.Value;
                // The signature is decoded from Base64 only when the field is non-empty; otherwise
                // FirmaDigital stays unset on the new record. Text that is not valid Base64 throws
                // FormatException and comes back as an "Error," string.
                if (array[0].firmaDigital.Value.ToString() != "")
                    especialidadEmpleadoDataAccess.FirmaDigital = Convert.FromBase64String(array[0].firmaDigital.Value);
                registroBLL.insertarEspecialidadEmpleado(especialidadEmpleadoDataAccess);
                return "Exitoso,La asiganción de la especialidad al empleado se realizó correctamente";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Updates an existing specialty assignment, found by the id field of the first JSON
        /// element. It reads the same fields as guardarConfigEspecialidad but stamps the
        /// modification user and time instead of the creation ones, and it does not run the
        /// one-specialty check.
        /// </summary>
        [WebMethod]
        public static string editarConfigEspecialidad(string dato)
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return "Reload," + VirtualPathUtility.ToAbsolute("~/Empleado/Default.aspx");

                dynamic array = JsonConvert.DeserializeObject(dato);

                //Instanciamos dataaccess y bll
                global::NorriVo.Core.DAL.tblEspecialidades registroDataAccess = new global::NorriVo.Core.DAL.tblEspecialidades();
                global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                global::NorriVo.Core.DAL.tblEspecialidadEmpleado especialidadEmpleadoDataAccess = new global::NorriVo.Core.DAL.tblEspecialidadEmpleado();

                especialidadEmpleadoDataAccess.intFkEspecialidad = Convert.ToInt32(array[0].idEspecialidad.Value);
                especialidadEmpleadoDataAccess.strIdentificacionEmpleado = array[0].idEmpleado.Value;
                especialidadEmpleadoDataAccess.strNumeroRegistro = array[0].nRegistro.Value;
                especialidadEmpleadoDataAccess.bitAtenderAltoRiesgo = Convert.ToBoolean(array[0].riesgo.Value);

                especialidadEmpleadoDataAccess.intEmpresa = session_Emp.cdgimnasio;
                especialidadEmpleadoDataAccess.strUsuarioModificacion = session_Emp.NombreUsuario;
                especialidadEmpleadoDataAccess.datFechaModificacion = DateTime.Now;
                especialidadEmpleadoDataAccess.strColorCitas = array[0].colorcitas.Value;
                // As on insert, an empty signature leaves FirmaDigital unset on the entity passed
                // to actualizar.
                if (array[0].firmaDigital.Value.ToString() != "")
                    especialidadEmpleadoDataAccess.FirmaDigital = Convert.FromBase64String(array[0].firmaDigital.Value);
                // The record id and the gym id are passed to actualizar alongside the entity
                // rather than inside it.
                registroBLL.actualizar(especialidadEmpleadoDataAccess, Convert.ToInt32(array[0].id.Value), session_Emp.cdgimnasio);
                return "Exitoso,La asiganción de la especialidad al empleado se actualizó correctamente";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Returns the professional's data for the edit form, or null when the session has expired.
        /// Unlike the string endpoints, it sends no "Reload," value, so the client has to handle a
        /// null result.
        /// </summary>
        [WebMethod]
        public static global::NorriVo.Core.Entidades.ProfesionalSalud cargarDatosEditar(int id)
        {
            global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
            session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];  // Recuperar el gimnasio de la sesion
            if (session_Emp == null)
                return null;

            return listaRegistroEditar(id, session_Emp.cdgimnasio);
        }

        #region agenda
        /// <summary>
        /// Lists every agenda of the session's gym as display-ready AgendaProfesional objects. It
        /// returns null in three cases: no session, no rows, or any exception while reading or
        /// converting a row, so callers cannot tell these apart.
        /// </summary>
        [WebMethod]
        public static List<AgendaProfesional> consultarAgendaProfesional()
        {
            try
            {
                List<AgendaProfesional> listAgenda = new List<AgendaProfesional>();
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;
                AgendaBll agendaBLL = new AgendaBll(session_Emp.cdgimnasio);
                DataTable dt_agenda = new DataTable();
                dt_agenda = agendaBLL.consultarAgendaProfesional(session_Emp.cdgimnasio);
                if (dt_agenda.Rows.Count == 0)
                    return null;
                else
                {
                    // EliminarAgenda repeats this row mapping word for word, so a change here has
                    // to be made there too.
                    foreach (DataRow row in dt_agenda.Rows)
                    {
                        AgendaProfesional agendaLst = new AgendaProfesional();
                        // Numeric and boolean columns go through ToString and are then converted
                        // back. A DBNull in any of them becomes an empty string, the conversion
                        // throws, and the whole call returns null.
                        agendaLst.intPkAgenda = Convert.ToInt32(row["intPkAgenda"].ToString());
                        // Times under 12 hours get " .am" and the rest get " .pm", with no
                        // conversion to a 12-hour clock. So 09:30 becomes "09:30:00 .am" and 14:00
                        // becomes "14:00:00 .pm"; the pm branch appends to the raw column text.
                        agendaLst.timHoraInicial = TimeSpan.Parse(row["timHoraInicial"].ToString()).TotalHours < 12 ? TimeSpan.Parse(row["timHoraInicial"].ToString()) + " .am" : row["timHoraInicial"].ToString() + " .pm";
                        agendaLst.timHoraFinal = TimeSpan.Parse(row["timHoraFinal"].ToString()).TotalHours < 12 ? TimeSpan.Parse(row["timHoraFinal"].ToString()) + " .am" : row["timHoraFinal"].ToString() + " .pm";
                        agendaLst.intIntervalo = Convert.ToInt32(row["intIntervalo"].ToString());
                        // ToShortDateString formats with the server's current culture, so the date
                        // text the client receives depends on that setting.
                        agendaLst.datFechaInicialVigencia = Convert.ToDateTime(row["datFechaInicialVigencia"].ToString()).ToShortDateString();
                        agendaLst.datFechaFinalVigencia = Convert.ToDateTime(row["datFechaFinalVigencia"].ToString()).ToShortDateString();
                        agendaLst.bitLunes = Convert.ToBoolean(row["bitLunes"].ToString());
                        agendaLst.bitMartes = Convert.ToBoolean(row["bitMartes"].ToString());
                        agendaLst.bitMiercoles = Convert.ToBoolean(row["bitMiercoles"].ToString());
                        agendaLst.bitJueves = Convert.ToBoolean(row["bitJueves"].ToString());
                        agendaLst.bitViernes = Convert.ToBoolean(row["bitViernes"].ToString());
                        agendaLst.bitSabado = Convert.ToBoolean(row["bitSabado"].ToString());
                        agendaLst.bitDomingo = Convert.ToBoolean(row["bitDomingo"].ToString());
                        agendaLst.intEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                        agendaLst.bitActivoAgenda = Convert.ToBoolean(row["bitActivoAgenda"].ToString());
                        agendaLst.strUsuarioCreacion = row["strUsuarioCreacion"].ToString();
                        agendaLst.datFechaCreacion = Convert.ToDateTime(row["datFechaCreacion"].ToString()).ToShortDateString();
                        // For rows never modified this text is empty, since ToString on a DBNull
                        // column yields an empty string.
                        agendaLst.strUsuarioModificacion = row["strUsuarioModificacion"].ToString();
                        agendaLst.datFechaModificacion = Convert.ToDateTime(row["datFechaCreacion"].ToString()).ToShortDateString();
                        agendaLst.intPkAgendaProfesional = Convert.ToInt32(row["intPkAgendaProfesional"].ToString());
                        agendaLst.intIdSucursal = Convert.ToInt32(row["intIdSucursal"].ToString());
                        agendaLst.suc_strNombre = row["suc_strNombre"].ToString();
                        agendaLst.bitActivoAgendaProfesional = Convert.ToBoolean(row["bitActivoAgendaProfesional"].ToString());
                        agendaLst.strIdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                        agendaLst.emp_nombre = row["emp_nombre"].ToString();
                        agendaLst.emp_primer_apellido = row["emp_primer_apellido"].ToString();
                        agendaLst.emp_segundo_apellido = row["emp_segundo_apellido"].ToString();
                        listAgenda.Add(agendaLst);
                    }
                }
                return listAgenda;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the gym's health professionals to ProfesionalSalud objects. It returns null for no
        /// session, a null table or any conversion error, and an empty list when the table has no
        /// rows.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.ProfesionalSalud> consultarProfesionales()
        {
            try
            {
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;
                global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                DataTable dt_profesionales = new DataTable();
                dt_profesionales = registroBLL.consultarProfesionalesSalud(session_Emp.cdgimnasio);
                if (dt_profesionales == null)
                    return null;
                List<global::NorriVo.Core.Entidades.ProfesionalSalud> listProfesionales = new List<global::NorriVo.Core.Entidades.ProfesionalSalud>();
                foreach (DataRow row in dt_profesionales.Rows)
                {
                    global::NorriVo.Core.Entidades.ProfesionalSalud profesional = new global::NorriVo.Core.Entidades.ProfesionalSalud();
                    profesional.bitAtenderAltoRiesgo = Convert.ToBoolean(row["bitAtenderAltoRiesgo"]);
                    profesional.cdempleado = Convert.ToInt32(row["cdempleado"]);
                    profesional.cdgimnasio = Convert.ToInt32(row["cdgimnasio"]);
                    profesional.emp_celular = row["emp_celular"].ToString();
                    profesional.emp_estado = Convert.ToBoolean(row["emp_estado"]);
                    profesional.emp_identifi = row["emp_identifi"].ToString();
                    profesional.emp_mail = row["emp_mail"].ToString();
                    profesional.emp_nombre = row["emp_nombre"].ToString();
                    profesional.emp_primer_apellido = row["emp_primer_apellido"].ToString();
                    profesional.emp_segundo_apellido = row["emp_segundo_apellido"].ToString();
                    profesional.emp_telefono = row["emp_telefono"].ToString();
                    // Filled from the cdgimnasio column, so it always equals cdgimnasio.
                    profesional.intEmpresa = Convert.ToInt32(row["cdgimnasio"]);
                    profesional.intFkEspecialidad = Convert.ToInt32(row["intFkEspecialidad"]);
                    profesional.intPkEspecialidad = Convert.ToInt32(row["intPkEspecialidad"]);
                    profesional.intPkEspecialidadEmpleado = Convert.ToInt32(row["intPkEspecialidadEmpleado"]);
                    profesional.strDescripcion = row["strDescripcion"].ToString();
                    profesional.strIdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                    profesional.strNumeroRegistro = row["strNumeroRegistro"].ToString();
                    // The appointment colour column strColorCitas is exposed to the client as
                    // emp_color.
                    profesional.emp_color = row["strColorCitas"].ToString();
                    // A null or empty specialty-status column counts as enabled; any other value
                    // goes through Convert.ToBoolean.
                    profesional.bitEstadoEspecialidad = string.IsNullOrEmpty(row["bitEstadoEspecialidad"].ToString()) == true ? true : Convert.ToBoolean(row["bitEstadoEspecialidad"]);
                    listProfesionales.Add(profesional);
                }
                return listProfesionales;
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Deletes one agenda (dato must be an integer string) only when the validating BLL call
        /// allows it, then returns the refreshed agenda list. This method has no try/catch, so an
        /// expired session, a refused deletion or a bad number reaches the client call as a thrown
        /// exception carrying its message. If the table is empty after the delete, it returns null,
        /// not an empty list.
        /// </summary>
        [WebMethod]
        public static List<AgendaProfesional> EliminarAgenda(string dato)
        {
            List<AgendaProfesional> listAgenda = new List<AgendaProfesional>();
            global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
            session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
                throw new Exception("SesionMuerta");
            AgendaBll agendaBLL = new AgendaBll(session_Emp.cdgimnasio);

            // A false result means the BLL refused the deletion; the message ties that to
            // appointments already assigned.
            if(!agendaBLL.ElimnarAgendaConValidacion(session_Emp.cdgimnasio, Convert.ToInt32(dato)))
            {
                throw new Exception("Error, no es posible eliminar la agenda debido a que tiene citas asignadas disponibles");
            }

            DataTable dt_agenda = new DataTable();
            dt_agenda = agendaBLL.consultarAgendaProfesional(session_Emp.cdgimnasio);
            if (dt_agenda.Rows.Count == 0)
                return null;
            else
            {
                // Same mapping as consultarAgendaProfesional, including the am/pm suffix and the
                // short-date formatting.
                foreach (DataRow row in dt_agenda.Rows)
                {
                    AgendaProfesional agendaLst = new AgendaProfesional();
                    agendaLst.intPkAgenda = Convert.ToInt32(row["intPkAgenda"].ToString());
                    agendaLst.timHoraInicial = TimeSpan.Parse(row["timHoraInicial"].ToString()).TotalHours < 12 ? TimeSpan.Parse(row["timHoraInicial"].ToString()) + " .am" : row["timHoraInicial"].ToString() + " .pm";
                    agendaLst.timHoraFinal = TimeSpan.Parse(row["timHoraFinal"].ToString()).TotalHours < 12 ? TimeSpan.Parse(row["timHoraFinal"].ToString()) + " .am" : row["timHoraFinal"].ToString() + " .pm";
                    agendaLst.intIntervalo = Convert.ToInt32(row["intIntervalo"].ToString());
                    agendaLst.datFechaInicialVigencia = Convert.ToDateTime(row["datFechaInicialVigencia"].ToString()).ToShortDateString();
                    agendaLst.datFechaFinalVigencia = Convert.ToDateTime(row["datFechaFinalVigencia"].ToString()).ToShortDateString();
                    agendaLst.bitLunes = Convert.ToBoolean(row["bitLunes"].ToString());
                    agendaLst.bitMartes = Convert.ToBoolean(row["bitMartes"].ToString());
                    agendaLst.bitMiercoles = Convert.ToBoolean(row["bitMiercoles"].ToString());
                    agendaLst.bitJueves = Convert.ToBoolean(row["bitJueves"].ToString());
                    agendaLst.bitViernes = Convert.ToBoolean(row["bitViernes"].ToString());
                    agendaLst.bitSabado = Convert.ToBoolean(row["bitSabado"].ToString());
                    agendaLst.bitDomingo = Convert.ToBoolean(row["bitDomingo"].ToString());
                    agendaLst.intEmpresa = Convert.ToInt32(row["intEmpresa"].ToString());
                    agendaLst.bitActivoAgenda = Convert.ToBoolean(row["bitActivoAgenda"].ToString());
                    agendaLst.strUsuarioCreacion = row["strUsuarioCreacion"].ToString();
                    agendaLst.datFechaCreacion = Convert.ToDateTime(row["datFechaCreacion"].ToString()).ToShortDateString();
                    agendaLst.strUsuarioModificacion = row["strUsuarioModificacion"].ToString();
                    agendaLst.datFechaModificacion = Convert.ToDateTime(row["datFechaCreacion"].ToString()).ToShortDateString();
                    agendaLst.intPkAgendaProfesional = Convert.ToInt32(row["intPkAgendaProfesional"].ToString());
                    agendaLst.intIdSucursal = Convert.ToInt32(row["intIdSucursal"].ToString());
                    agendaLst.suc_strNombre = row["suc_strNombre"].ToString();
                    agendaLst.bitActivoAgendaProfesional = Convert.ToBoolean(row["bitActivoAgendaProfesional"].ToString());
                    agendaLst.strIdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                    agendaLst.emp_nombre = row["emp_nombre"].ToString();
                    agendaLst.emp_primer_apellido = row["emp_primer_apellido"].ToString();
                    agendaLst.emp_segundo_apellido = row["emp_segundo_apellido"].ToString();
                    listAgenda.Add(agendaLst);
                }
            }
            return listAgenda;
        }

        /// <summary>
        /// Removes a professional's configuration in a fixed order. It refuses if appointments are
        /// pending, deletes each of the professional's agendas, deletes the specialty-employee
        /// link, then returns the refreshed professional list. idEmpleado selects the pending
        /// appointments and agendas; idEspecialidad, parsed as an integer, is what
        /// eliminarEspecialidadEmpleado deletes. Every exception, including both refusal messages,
        /// ends as a null result.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.ProfesionalSalud> EliminarConfiguracionProfesional(string idEspecialidad, string idEmpleado)
        {
            try
            {
                List<AgendaProfesional> listAgenda = new List<AgendaProfesional>();
                global::NorriVo.Core.Session.ObjSession session_Emp = new global::NorriVo.Core.Session.ObjSession();
                session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null)
                    return null;

                global::NorriVo.Core.BLL.CitasBll citasBLL = new global::NorriVo.Core.BLL.CitasBll(session_Emp.cdgimnasio);
                DataTable dt_citasPendientes = new DataTable();
                dt_citasPendientes = citasBLL.consultarCitasPendientesDelProfesional(session_Emp.cdgimnasio, idEmpleado);
                // Checked before anything is deleted, so a refusal leaves agendas and link
                // untouched.
                if (dt_citasPendientes.Rows.Count > 0)
                    throw new Exception("La configuración no se puede eliminar, porque exiten citas pendientes por ser atendidas");

                AgendaBll agendaBLL = new AgendaBll(session_Emp.cdgimnasio);
                DataTable dt_agenda = new DataTable();
                dt_agenda = agendaBLL.consultarAgendaDelProfesional(session_Emp.cdgimnasio, idEmpleado);

                // Cada vez eliminamos la tabla de agenda
                foreach (DataRow row in dt_agenda.Rows)
                {
                    // Deletes with ElimnarAgenda, not the validating variant used by
                    // EliminarAgenda. On this path the pending-appointment check above is the only
                    // guard.
                    agendaBLL.ElimnarAgenda(session_Emp.cdgimnasio, Convert.ToInt32(row["intPkAgenda"].ToString()));
                }

                // Eliminamos la tabla EspecialidadEmpleado
                global::NorriVo.Core.BLL.EspecialidadesBll especialidadesBll = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                // Reached only after the agenda loop has run. A false result throws, and the catch
                // turns it into a null return.
                if (!especialidadesBll.eliminarEspecialidadEmpleado(Convert.ToInt32(idEspecialidad), session_Emp.cdgimnasio))
                    throw new Exception("Error al elminar la configuración del profesional");

                // Recargamos el grid
                global::NorriVo.Core.BLL.EspecialidadesBll registroBLL = new global::NorriVo.Core.BLL.EspecialidadesBll(session_Emp.cdgimnasio);
                // Builds the returned list with the same mapping as consultarProfesionales.
                DataTable dt_profesionales = new DataTable();
                dt_profesionales = registroBLL.consultarProfesionalesSalud(session_Emp.cdgimnasio);
                if (dt_profesionales == null)
                    return null;
                List<global::NorriVo.Core.Entidades.ProfesionalSalud> listProfesionales = new List<global::NorriVo.Core.Entidades.ProfesionalSalud>();
                foreach (DataRow row in dt_profesionales.Rows)
                {
                    global::NorriVo.Core.Entidades.ProfesionalSalud profesional = new global::NorriVo.Core.Entidades.ProfesionalSalud();
                    profesional.bitAtenderAltoRiesgo = Convert.ToBoolean(row["bitAtenderAltoRiesgo"]);
                    profesional.cdempleado = Convert.ToInt32(row["cdempleado"]);
                    profesional.cdgimnasio = Convert.ToInt32(row["cdgimnasio"]);
                    profesional.emp_celular = row["emp_celular"].ToString();
                    profesional.emp_estado = Convert.ToBoolean(row["emp_estado"]);
                    profesional.emp_identifi = row["emp_identifi"].ToString();
                    profesional.emp_mail = row["emp_mail"].ToString();
                    profesional.emp_nombre = row["emp_nombre"].ToString();
                    profesional.emp_primer_apellido = row["emp_primer_apellido"].ToString();
                    profesional.emp_segundo_apellido = row["emp_segundo_apellido"].ToString();
                    profesional.emp_telefono = row["emp_telefono"].ToString();
                    profesional.intEmpresa = Convert.ToInt32(row["cdgimnasio"]);
                    profesional.intFkEspecialidad = Convert.ToInt32(row["intFkEspecialidad"]);
                    profesional.intPkEspecialidad = Convert.ToInt32(row["intPkEspecialidad"]);
                    profesional.intPkEspecialidadEmpleado = Convert.ToInt32(row["intPkEspecialidadEmpleado"]);
                    profesional.strDescripcion = row["strDescripcion"].ToString();
                    profesional.strIdentificacionEmpleado = row["strIdentificacionEmpleado"].ToString();
                    profesional.strNumeroRegistro = row["strNumeroRegistro"].ToString();
                    profesional.emp_color = row["strColorCitas"].ToString();
                    profesional.bitEstadoEspecialidad = string.IsNullOrEmpty(row["bitEstadoEspecialidad"].ToString()) == true ? true : Convert.ToBoolean(row["bitEstadoEspecialidad"]);
                    listProfesionales.Add(profesional);
                }
                return listProfesionales;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Enables or disables a professional through EmpleadosBll, scoped to the session's
        /// cdgimnasio. It returns "Reload,&lt;login url&gt;" when the session is gone; otherwise it
        /// returns a plain message without an "Exitoso," or "Error," prefix, so clients splitting
        /// on the comma will not find a kind.
        /// </summary>
        [WebMethod]
        public static string habilitarInhabilitarProfesional(bool bitHabilita, string idEmpleado, int cdGimnasio)
        {
            global::NorriVo.Core.Session.ObjSession session_Emp = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];
            if (session_Emp == null)
                return "Reload," + VirtualPathUtility.ToAbsolute("~/Empleado/Default.aspx");

            global::NorriVo.Core.BLL.EmpleadosBll registroBLL = new global::NorriVo.Core.BLL.EmpleadosBll();
            if (registroBLL.habilitarInhabilitarProfesional(bitHabilita, idEmpleado, session_Emp.cdgimnasio))
                return "El profesional fue Habilitado/Inhabilitado con éxito";
            else
                return "No se pudo actualizar el profesional";
        }

        /// <summary>
        /// Flat object returned by the agenda web methods, combining agenda, professional-link,
        /// branch and employee-name columns in one row. Times and dates are strings because the web
        /// methods format them first (the " .am"/" .pm" suffix and short dates). The weekday flags
        /// stay booleans.
        /// </summary>
        [Serializable]
        public class AgendaProfesional
        {
            /// <summary>
            /// Agenda key; it is the value EliminarConfiguracionProfesional passes to ElimnarAgenda
            /// for each of a professional's agendas.
            /// </summary>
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
            /// <summary>
            /// Key of the row linking the agenda to a professional and branch, distinct from
            /// intPkAgenda.
            /// </summary>
            public int intPkAgendaProfesional { get; set; }
            /// <summary>
            /// Branch key; suc_strNombre below holds its display name.
            /// </summary>
            public int intIdSucursal { get; set; }
            public string suc_strNombre { get; set; }
            public bool bitActivoAgendaProfesional { get; set; }
            /// <summary>
            /// Employee identification, the same value held by the ddlProfesionales entries and
            /// compared in validarRegistroAgenda.
            /// </summary>
            public string strIdentificacionEmpleado { get; set; }
            public string emp_nombre { get; set; }
            public string emp_primer_apellido { get; set; }
            public string emp_segundo_apellido { get; set; }
            #endregion
        }

        #endregion
    }
}
