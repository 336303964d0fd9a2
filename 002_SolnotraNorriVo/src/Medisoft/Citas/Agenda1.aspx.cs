/*
 * Backs a Web Forms page where the company (session field cdgimnasio) sets up its health
 * professionals' specialties and their weekly agendas per branch. On the first GET, Page_Load
 * fills the public list fields from the BLL classes and binds them to the dropdowns. On a save
 * postback, btnGuardarAgenda_Click validates the form, checks for overlaps with the same
 * professional's existing agendas, inserts the agenda, then inserts the row that links it to the
 * professional and branch using the new agenda id. The static WebMethods serve client script: they
 * assign, edit, disable and remove specialties, and list or delete agendas. Each one reads the
 * "Empleado" session on its own and answers with a prefixed status string, a list, or null.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI.WebControls;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Medisoft.Citas
{
    /// <summary>
    /// Instance fields are created again for each request. Lists filled on the first GET are empty
    /// on later postbacks unless a handler reloads them, which is why the save and cancel handlers
    /// fetch the employee lists again.
    /// </summary>
    public class Agenda1 : System.Web.UI.Page
    {
        #region "variables globales"
        /// <summary>
        /// Starts as an empty ObjSession, but every handler replaces it with Session["Empleado"].
        /// The cast yields null when the key is absent, so each handler checks for null before
        /// reading cdgimnasio or NombreUsuario.
        /// </summary>
        private ObjSession session_Emp = new ObjSession();
        private tblEspecialidades especialidades = new tblEspecialidades();
        /// <summary>
        /// Returns the employee lists for one company id, used by Page_Load and by the save and
        /// cancel handlers.
        /// </summary>
        private EspecialidadesBll especialidadBll = new EspecialidadesBll();
        /// <summary>
        /// Reads the company's agenda table and performs both inserts in btnGuardarAgenda_Click.
        /// </summary>
        private AgendaBll agendaBll = new AgendaBll();
        /// <summary>
        /// btnGuardarAgenda_Click fills these two entities one field at a time. The id generated
        /// for agenda becomes agendaProfesional's foreign key.
        /// </summary>
        private tblAgenda agenda = new tblAgenda();
        private tblAgendaProfesional agendaProfesional = new tblAgendaProfesional();
        /// <summary>
        /// Supplies the branches of the session's company for ddlSucursales.
        /// </summary>
        private SucursalesBll sucursales = new SucursalesBll();

        #endregion

        /// <summary>
        /// Bound to ddlEspecialidad through its Name and ModuleID properties.
        /// </summary>
        public List<ModuleMedicalModule> listEspecialidades = new List<ModuleMedicalModule>();
        /// <summary>
        /// Loaded on the first GET and reloaded after save and cancel, together with
        /// listEmpleadosConEspecialidad.
        /// </summary>
        public List<gim_empleados> listEmpleadosSinEspeciaslidad = new List<gim_empleados>();
        /// <summary>
        /// Source for ddlEmpleados in cargarEmpleados; only loaded on the first GET.
        /// </summary>
        public List<gim_empleados> listEmpleadosGimnasio = new List<gim_empleados>();
        /// <summary>
        /// Source for ddlProfesionales in cargarProfesionales. It must be loaded before that method
        /// runs, or the dropdown ends up with only the placeholder.
        /// </summary>
        public List<gim_empleados> listEmpleadosConEspecialidad = new List<gim_empleados>();
        public List<gim_sucursales> listSucursales = new List<gim_sucursales>();
        /// <summary>
        /// Holds the company's agenda rows read on the first GET.
        /// </summary>
        public DataTable dtAgenda = new DataTable();
        public String ListEmpleados = "";

        #region "variables de controles"
        /// <summary>
        /// Carries the outcome to the page as a status word, a comma, then the message, for example
        /// "Error,&lt;text&gt;" or "Exitoso,&lt;text&gt;". Page_Load clears it on every request.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdId;
        /// <summary>
        /// Filled in reverse list order with full names as text and employee identification as
        /// value. Item "-1" is the placeholder.
        /// </summary>
        protected DropDownList ddlEmpleados;
        protected DropDownList ddlEspecialidad;
        protected TextBox txtNumeroRegistro;
        protected LinkButton btnCancelar2;
        protected DropDownList ddlSucursales;
        /// <summary>
        /// Its value is the employee identification that validarRegistroAgenda compares with each
        /// agenda row's strIdentificacionEmpleado.
        /// </summary>
        protected DropDownList ddlProfesionales;
        protected TextBox txtHoraInicial;
        protected TextBox txtHoraFinal;
        /// <summary>
        /// On save, the selected item's Text, not its Value, is converted to the interval integer.
        /// Value "-1" means nothing was chosen.
        /// </summary>
        protected DropDownList ddlIntervaloCita;
        /// <summary>
        /// Both validity text boxes are read with Convert.ToDateTime, so the server's culture
        /// decides which date formats are accepted.
        /// </summary>
        protected TextBox txtVigenciaInicial;
        protected TextBox txtVigenciaFinal;
        /// <summary>
        /// The seven weekday boxes map one to one to the bitLunes through bitDomingo columns. At
        /// least one must be checked to save.
        /// </summary>
        protected CheckBox chkLunes;
        protected CheckBox chkMartes;
        protected CheckBox chkMiercoles;
        protected CheckBox chkJueves;
        protected CheckBox chkViernes;
        protected CheckBox chkSabado;
        protected CheckBox chkDomingo;
        protected LinkButton btnGuardarAgenda;
        #endregion

        /// <summary>
        /// Resets the message, then reads the session on every request. Only on the first GET does
        /// it redirect when there is no session, or load all lists and bind the dropdowns. On
        /// postbacks the dropdown items come back through the controls' own state.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Clearing the message first keeps a status from an earlier request from being
                // shown again.
                hdMensajeError.Value = "";

                // There is no null check here on postbacks; each event handler checks the session
                // itself.
                session_Emp = (ObjSession)Session["Empleado"];

                if (!IsPostBack)
                {
                    // The redirect passes false for endResponse, so the request is not aborted and
                    // the return is what skips the loading below.
                    if (session_Emp == null)
                    { Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false); return; }

                    ModuleMedicalModuleBll moduleMedicalModuleBll = new ModuleMedicalModuleBll();
                    listEspecialidades = moduleMedicalModuleBll.get();

                    // All three employee lists and the branch list are scoped to the session's
                    // company id.
                    listEmpleadosSinEspeciaslidad = especialidadBll.EmpleadosSinEspecialidad(session_Emp.cdgimnasio);
                    listEmpleadosConEspecialidad = especialidadBll.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
                    listEmpleadosGimnasio = especialidadBll.EmpleadosGimnasio(session_Emp.cdgimnasio);
                    listSucursales = sucursales.listaSucursalesByGym(session_Emp.cdgimnasio);

                    dtAgenda = agendaBll.consultarAgendaProfesional(session_Emp.cdgimnasio);

                    // The binding methods only read the lists loaded above, so every load has to
                    // come before these calls.
                    cargarEspecialidades();
                    cargarSucursales();
                    cargarEmpleados();
                    cargarProfesionales();
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or binding is shown as an error message. Dropdowns
                // bound before the failure keep their items.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// metodo de consultar los datos de la configuracion del profesional
        /// </summary>
        /// <param name="id">identificador unico de la configuración profesional</param>
        /// <returns>datatable con la consulta de la información</returns>
        public static DataTable consultaRegistro(int id)
        {
            // Static, so it reads the session through HttpContext.Current. With no session,
            // reading cdgimnasio throws, and the rethrow passes that to the caller.
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                DataTable dt = new DataTable();
                EspecialidadesBll especialidades = new EspecialidadesBll();
                // Returns the BLL's table as is; the assignment to dt only passes the same value
                // through.
                return dt = especialidades.consultarRegistroDatos(id, session_Emp.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para guardar la agenda del profesional
        /// </summary>
        protected void btnGuardarAgenda_Click(object sender, EventArgs e)
        {
            // The order matters. The session check comes first. Field validation runs before the
            // overlap check, because validarRegistroAgenda parses the text boxes and would throw a
            // format error on empty input. Only then are the two rows inserted.
            try
            {
                session_Emp = (ObjSession)Session["Empleado"];

                if (session_Emp == null)
                { Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false); return; }

                // Throws on the first failing field; the catch below turns its message into
                // "Error,<message>".
                validarFormAgendaProfesional();

                // False means an agenda of the same professional shares dates, hours and at least
                // one weekday with this one.
                if (!validarRegistroAgenda(session_Emp.cdgimnasio))
                    throw new Exception("No se puede guardar esta agenda porque las fechas o los horarios de las citas se cruzarian");

                // Both times are parsed as TimeSpan, so text like "08:30" becomes eight and a half
                // hours.
                agenda.timHoraInicial = TimeSpan.Parse(txtHoraInicial.Text);
                agenda.timHoraFinal = TimeSpan.Parse(txtHoraFinal.Text);
                // The displayed label must be a whole number, for example "30", or Convert.ToInt32
                // throws.
                agenda.intIntervalo = Convert.ToInt32(ddlIntervaloCita.SelectedItem.Text);
                agenda.datFechaInicialVigencia = Convert.ToDateTime(txtVigenciaInicial.Text);
                agenda.datFechaFinalVigencia = Convert.ToDateTime(txtVigenciaFinal.Text);
                agenda.bitLunes = chkLunes.Checked;
                agenda.bitMartes = chkMartes.Checked;
                agenda.bitMiercoles = chkMiercoles.Checked;
                agenda.bitJueves = chkJueves.Checked;
                agenda.bitViernes = chkViernes.Checked;
                agenda.bitSabado = chkSabado.Checked;
                agenda.bitDomingo = chkDomingo.Checked;
                agenda.intEmpresa = session_Emp.cdgimnasio;
                agenda.bitActivo = true;
                agenda.strUsuarioCreacion = session_Emp.NombreUsuario;
                agenda.datFechaCreacion = DateTime.Now;

                // The id returned here becomes intFkAgenda, so this insert must finish before the
                // link row is built.
                int maximoId = agendaBll.insertarAgenda(agenda);
                agendaProfesional.intFkAgenda = maximoId;
                // The professional is stored by identification string, not by a numeric key.
                agendaProfesional.strIdentificacionEmpleado = ddlProfesionales.SelectedItem.Value.ToString();
                // The "-1" placeholder was already rejected by validation, so the value is a
                // branch id.
                agendaProfesional.intIdSucursal = Convert.ToInt32(ddlSucursales.SelectedItem.Value.ToString());
                agendaProfesional.intEmpresa = session_Emp.cdgimnasio;
                agendaProfesional.bitActivo = true;
                agendaProfesional.strUsuarioCreacion = session_Emp.NombreUsuario;
                agendaProfesional.datFechaCreacion = DateTime.Now;

                agendaBll.insertarAgendaProfesional(agendaProfesional);

                // The form is cleared and the professional list reloaded, because the fields of
                // this request started empty.
                limpiarFormAgendaProfesional();
                listEmpleadosSinEspeciaslidad = especialidadBll.EmpleadosSinEspecialidad(session_Emp.cdgimnasio);
                listEmpleadosConEspecialidad = especialidadBll.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
                // Clears ddlProfesionales and rebuilds it from the list just reloaded.
                cargarProfesionales();
                hdMensajeError.Value = "Exitoso,La agenda se registró correctamente";
            }
            catch (Exception ex)
            {
                // Validation, overlap and insert errors all land here and are shown as
                // "Error,<message>".
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// metodo para cancelar el agendamiento de la cita
        /// </summary>
        protected void btnCancelar2_Click(object sender, EventArgs e)
        {
            // With a session present, it only reloads the two employee lists. It does not clear
            // the form or rebind any control.
            try
            {
                session_Emp = (ObjSession)Session["Empleado"];

                if (session_Emp == null)
                { Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false); return; }

                listEmpleadosSinEspeciaslidad = especialidadBll.EmpleadosSinEspecialidad(session_Emp.cdgimnasio);
                listEmpleadosConEspecialidad = especialidadBll.EmpleadosConEspecialidad(session_Emp.cdgimnasio);
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// metodo que consulta los datos para editar el registro
        /// </summary>
        /// <param name="id">identificador del registro</param>
        public static ProfesionalSalud listaRegistroEditar(int id, int cdgimnasio)
        {
            // Helper for cargarDatosEditar. The company id is whatever the caller passes; that
            // caller takes it from the session.
            try
            {
                EspecialidadesBll especialidades = new EspecialidadesBll();
                return especialidades.getRegisterByIDGym(id, cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para cargar las especialidades
        /// </summary>
        public void cargarEspecialidades()
        {
            // The placeholder "Seleccionar"/"-1" is inserted after DataBind. DataBind replaces the
            // items by default, so inserting it first would remove it again.
            try
            {
                ddlEspecialidad.DataSource = listEspecialidades;
                ddlEspecialidad.DataTextField = "Name";
                ddlEspecialidad.DataValueField = "ModuleID";
                ddlEspecialidad.DataBind();
                ddlEspecialidad.Items.Insert(0, new ListItem("Seleccionar", "-1"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para cargar los mpleados disponibles para asiganrsele la especialidad
        /// </summary>
        public void cargarEmpleados()
        {
            try
            {
                // Each employee is inserted at index 0, so the list ends up reversed. For example,
                // employees A, B, C produce Seleccionar, C, B, A.
                ddlEmpleados.Items.Clear();
                foreach (gim_empleados item in listEmpleadosGimnasio)
                {
                    // The text joins first name and both surnames with spaces, and the value is
                    // emp_identifi. A null surname adds nothing, but its space remains.
                    ddlEmpleados.Items.Insert(0, new ListItem(item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido, item.emp_identifi));
                }
                // Added last at index 0, so the placeholder sits above every employee and is what
                // SelectedIndex 0 selects.
                ddlEmpleados.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlEmpleados.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para cargar las sucursales disponibles
        /// </summary>
        public void cargarSucursales()
        {
            try
            {
                // Binds by the property names suc_strNombre and suc_intpkIdentificacion. On save,
                // the value is converted to an int branch id.
                ddlSucursales.DataSource = listSucursales;
                ddlSucursales.DataTextField = "suc_strNombre";
                ddlSucursales.DataValueField = "suc_intpkIdentificacion";
                ddlSucursales.DataBind();
                ddlSucursales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para cargar los profesionales de la salud
        /// </summary>
        public void cargarProfesionales()
        {
            try
            {
                // Same reversed insertion as cargarEmpleados, but it reads
                // listEmpleadosConEspecialidad. Only employees that already have a specialty can
                // receive an agenda.
                ddlProfesionales.Items.Clear();
                foreach (gim_empleados item in listEmpleadosConEspecialidad)
                {
                    ddlProfesionales.Items.Insert(0, new ListItem(item.emp_nombre + " " + item.emp_primer_apellido + " " + item.emp_segundo_apellido, item.emp_identifi));
                }
                ddlProfesionales.Items.Insert(0, new ListItem("Seleccionar", "-1"));
                ddlProfesionales.DataBind();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para limpiar los campos de la agenda del profesional
        /// </summary>
        public void limpiarFormAgendaProfesional()
        {
            try
            {
                // Index 0 is the first item, which for the dropdowns built in this class is the
                // "Seleccionar" placeholder.
                ddlSucursales.SelectedIndex = 0;
                ddlProfesionales.SelectedIndex = 0;
                txtHoraInicial.Text = string.Empty;
                txtHoraFinal.Text = string.Empty;
                ddlIntervaloCita.SelectedIndex = 0;
                txtVigenciaInicial.Text = string.Empty;
                txtVigenciaFinal.Text = string.Empty;
                chkLunes.Checked = false;
                chkMartes.Checked = false;
                chkMiercoles.Checked = false;
                chkJueves.Checked = false;
                chkViernes.Checked = false;
                chkSabado.Checked = false;
                chkDomingo.Checked = false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para validar los campos de enctradas obligatual en el formulario
        /// </summary>
        public void validarFormAgendaProfesional()
        {
            // Checks run in a fixed order and the first failure throws its message. Emptiness
            // checks come before the TimeSpan and date comparisons, so the parses below see
            // non-empty text. Text that still fails to parse throws a format exception, and that
            // message is what the user sees.
            try
            {
                if (ddlSucursales.SelectedItem.Value == "-1")
                    throw new Exception("Por favor seleccionar una sucursal");

                if (ddlProfesionales.SelectedItem.Value == "-1")
                    throw new Exception("Por favor seleccionar un profesional");

                if (string.IsNullOrEmpty(txtHoraInicial.Text.Trim()))
                    throw new Exception("El campo hora inicial es obligatorio");

                if (string.IsNullOrEmpty(txtHoraFinal.Text.Trim()))
                    throw new Exception("El campo hora final es obligatorio");

                if (ddlIntervaloCita.SelectedItem.Value == "-1")
                    throw new Exception("Por favor seleccionar un intervalo de cita");

                if (string.IsNullOrEmpty(txtVigenciaInicial.Text))
                    throw new Exception("El campo vigencia inicial es obligatorio");

                if (string.IsNullOrEmpty(txtVigenciaFinal.Text))
                    throw new Exception("El campo vigencia final es obligatorio");

                // Every weekday unchecked means the agenda would never apply, so at least one is
                // required.
                if (!chkLunes.Checked && !chkMartes.Checked && !chkMiercoles.Checked && !chkJueves.Checked && !chkViernes.Checked && !chkSabado.Checked && !chkDomingo.Checked)
                    throw new Exception("Por favor seleccionar un dia de atención");

                // Equal times are rejected. For example, 08:00 to 08:00 fails here, and 09:00 to
                // 08:00 fails at the next check.
                if (TimeSpan.Parse(txtHoraInicial.Text) == TimeSpan.Parse(txtHoraFinal.Text))
                    throw new Exception("La hora inicial no puede ser igual a la hora final");

                if (TimeSpan.Parse(txtHoraInicial.Text) > TimeSpan.Parse(txtHoraFinal.Text))
                    throw new Exception("La hora final debe ser mayor a la hora inicial");

                // Only the date parts are compared and only a later start is rejected, so a
                // validity that begins and ends on the same day is accepted.
                if (Convert.ToDateTime(txtVigenciaInicial.Text).Date > Convert.ToDateTime(txtVigenciaFinal.Text).Date)
                    throw new Exception("La vigencia final debe ser mayor a la vigencia inicial");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// metodo para validar que el registro no se cruce con ninguno ya existente
        /// </summary>
        /// <param name="cdgimnasio">identificador unico del gimnasio</param>
        /// <returns>false si el registro es invalido y true si el registro es valido</returns>
        public bool validarRegistroAgenda(int cdgimnasio)
        {
            // Loads every agenda row of the company and ignores rows of other professionals. A row
            // blocks the save only when the validity dates overlap, the hour ranges overlap, and
            // the two share at least one weekday. The first such row returns false; if none is
            // found, the result is true.
            try
            {
                DataTable dtAgendaProfesional = new DataTable();
                dtAgendaProfesional = agendaBll.consultarAgendaProfesional(cdgimnasio);

                // A company with no agendas at all cannot have a clash.
                if (dtAgendaProfesional.Rows.Count == 0)
                    return true;

                // Compared as strings with each row's strIdentificacionEmpleado, so the
                // identification formats must match exactly.
                string empleado = ddlProfesionales.SelectedItem.Value;
                DateTime vigenciaInicial = Convert.ToDateTime(txtVigenciaInicial.Text).Date;
                DateTime vigenciaFinal = Convert.ToDateTime(txtVigenciaFinal.Text).Date;

                TimeSpan horaInicial = TimeSpan.Parse(txtHoraInicial.Text);
                TimeSpan horaFinal = TimeSpan.Parse(txtHoraFinal.Text);

                Boolean lunes = chkLunes.Checked;
                Boolean martes = chkMartes.Checked;
                Boolean miercoles = chkMiercoles.Checked;
                Boolean jueves = chkJueves.Checked;
                Boolean viernes = chkViernes.Checked;
                Boolean sabado = chkSabado.Checked;
                Boolean domingo = chkDomingo.Checked;

                String strEmpleado = string.Empty;

                // The loop continues past rows with no clash and stops at the first one that
                // clashes.
                foreach (DataRow dr in dtAgendaProfesional.Rows)
                {
                    strEmpleado = dr["strIdentificacionEmpleado"].ToString();
                    if (strEmpleado != empleado) { continue; }

                    DateTime vigenciaInicialAgenda = Convert.ToDateTime(dr["datFechaInicialVigencia"]).Date;
                    DateTime vigenciaFinalAgenda = Convert.ToDateTime(dr["datFechaFinalVigencia"]).Date;

                    // Hours are read from the columns' string form, so the stored value must be
                    // text that TimeSpan.Parse accepts.
                    TimeSpan horaInicialAgenda = TimeSpan.Parse(dr["timHoraInicial"].ToString());
                    TimeSpan horaFinalAgenda = TimeSpan.Parse(dr["timHoraFinal"].ToString());

                    // Three cases count as overlapping dates: the new start falls inside the
                    // existing range, the new end falls inside it, or the new range covers it.
                    // Bounds are inclusive, so a new validity from day 20 to day 30 touches an
                    // existing one from day 10 to day 20.
                    if ((vigenciaInicial >= vigenciaInicialAgenda && vigenciaInicial <= vigenciaFinalAgenda)
                        || (vigenciaFinal >= vigenciaInicialAgenda && vigenciaFinal <= vigenciaFinalAgenda)
                        || (vigenciaInicial <= vigenciaInicialAgenda && vigenciaFinal >= vigenciaFinalAgenda))
                    {
                        // Same three-case test for hours, also inclusive. An existing 08:00–12:00
                        // and a new 12:00–14:00 count as overlapping because 12:00 <= 12:00.
                        if ((horaInicial >= horaInicialAgenda && horaInicial <= horaFinalAgenda)
                            || (horaFinal >= horaInicialAgenda && horaFinal <= horaFinalAgenda)
                            || (horaInicial <= horaInicialAgenda && horaFinal >= horaFinalAgenda))
                        {
                            // A clash also needs a shared weekday. For example, a new
                            // Monday/Wednesday agenda against an existing Wednesday/Friday one
                            // clashes on Wednesday; against Tuesday/Thursday it does not.
                            if ((chkLunes.Checked && Convert.ToBoolean(dr["bitLunes"])) || (chkMartes.Checked && Convert.ToBoolean(dr["bitMartes"]))
                             || (chkMiercoles.Checked && Convert.ToBoolean(dr["bitMiercoles"])) || (chkJueves.Checked && Convert.ToBoolean(dr["bitJueves"]))
                             || (chkViernes.Checked && Convert.ToBoolean(dr["bitViernes"])) || (chkSabado.Checked && Convert.ToBoolean(dr["bitSabado"]))
                             || (chkDomingo.Checked && Convert.ToBoolean(dr["bitDomingo"])))
                                return false;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region "metodos a traves del Ajax"

        /// <summary>
        /// Client script sends a JSON array whose first element holds idEmpleado, idEspecialidad,
        /// nRegistro, riesgo, colorcitas and firmaDigital. With no session it answers "Reload,"
        /// plus the absolute login path. Any exception, including the duplicate case, becomes
        /// "Error,&lt;message&gt;".
        /// </summary>
        [WebMethod]
        public static string guardarConfigEspecialidad(string dato)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return "Reload," + VirtualPathUtility.ToAbsolute("~/Empleado/Default.aspx");

                // Deserializing without a target type gives Json.NET tokens. Each ".Value" reads a
                // token's raw value, and a missing property ends in an exception that the catch
                // reports.
                dynamic _especialidad = JsonConvert.DeserializeObject(dato);

                tblEspecialidades especialidad = new tblEspecialidades();
                EspecialidadesBll especialidadBll = new EspecialidadesBll();
                tblEspecialidadEmpleado especialidadEmpleado = new tblEspecialidadEmpleado();

                List<tblEspecialidadEmpleado> listEsp = new List<tblEspecialidadEmpleado>();
                // An employee may hold only one specialty. Any existing record for this
                // identification in the company stops the insert.
                listEsp = especialidadBll.EmpleadosConEspecialidadXIdentificacion(session_Emp.cdgimnasio, _especialidad[0].idEmpleado.Value);

                if (listEsp.Count > 0)
                    throw new Exception("El empleado ya tiene asignada una profesión");

                // Convert.ToInt32 and Convert.ToBoolean accept either JSON numbers and booleans or
                // their string forms.
                especialidadEmpleado.intFkEspecialidad = Convert.ToInt32(_especialidad[0].idEspecialidad.Value);
                especialidadEmpleado.strIdentificacionEmpleado = _especialidad[0].idEmpleado.Value;
                especialidadEmpleado.strNumeroRegistro = _especialidad[0].nRegistro.Value;
                especialidadEmpleado.bitAtenderAltoRiesgo = Convert.ToBoolean(_especialidad[0].riesgo.Value);
                especialidadEmpleado.intEmpresa = session_Emp.cdgimnasio;
                especialidadEmpleado.strUsuarioCreacion = session_Emp.NombreUsuario;
                especialidadEmpleado.datFechaCreacion = DateTime.Now;
                especialidadEmpleado.strColorCitas = _especialidad[0].colorcitas.Value;

                // An empty string means no signature was sent, and FirmaDigital stays unset. Any
                // other text must be valid Base64, or FromBase64String throws and the reply is
                // "Error,".
                if (_especialidad[0].firmaDigital.Value.ToString() != "")
                    especialidadEmpleado.FirmaDigital = Convert.FromBase64String(_especialidad[0].firmaDigital.Value);

                especialidadBll.insertarEspecialidadEmpleado(especialidadEmpleado);
                return "Exitoso,La asiganción de la especialidad al empleado se realizó correctamente";

            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Takes the same payload as guardarConfigEspecialidad plus the record id. There is no
        /// duplicate check, and it fills the modification user and date instead of the creation
        /// ones. Errors come back as "Error,&lt;message&gt;", a missing session as "Reload,".
        /// </summary>
        [WebMethod]
        public static string editarConfigEspecialidad(string dato)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return "Reload," + VirtualPathUtility.ToAbsolute("~/Empleado/Default.aspx");

                dynamic _especialidad = JsonConvert.DeserializeObject(dato);

                tblEspecialidades especialidad = new tblEspecialidades();
                EspecialidadesBll especialidadBll = new EspecialidadesBll();
                tblEspecialidadEmpleado especialidadEmpleado = new tblEspecialidadEmpleado();

                especialidadEmpleado.intFkEspecialidad = Convert.ToInt32(_especialidad[0].idEspecialidad.Value);
                especialidadEmpleado.strIdentificacionEmpleado = _especialidad[0].idEmpleado.Value;
                especialidadEmpleado.strNumeroRegistro = _especialidad[0].nRegistro.Value;
                especialidadEmpleado.bitAtenderAltoRiesgo = Convert.ToBoolean(_especialidad[0].riesgo.Value);
                especialidadEmpleado.intEmpresa = session_Emp.cdgimnasio;
                especialidadEmpleado.strUsuarioModificacion = session_Emp.NombreUsuario;
                especialidadEmpleado.datFechaModificacion = DateTime.Now;
                especialidadEmpleado.strColorCitas = _especialidad[0].colorcitas.Value;

                if (_especialidad[0].firmaDigital.Value.ToString() != "")
                    especialidadEmpleado.FirmaDigital = Convert.FromBase64String(_especialidad[0].firmaDigital.Value);

                // The record is chosen by the id from the payload together with the session's
                // company id.
                especialidadBll.actualizar(especialidadEmpleado, Convert.ToInt32(_especialidad[0].id.Value), session_Emp.cdgimnasio);
                return "Exitoso,La asiganción de la especialidad al empleado se actualizó correctamente";
            }
            catch (Exception ex)
            {
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Returns null when there is no session. Otherwise the company id always comes from the
        /// session, not from the client.
        /// </summary>
        [WebMethod]
        public static ProfesionalSalud cargarDatosEditar(int id)
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null) return null;

                return listaRegistroEditar(id, session_Emp.cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Flat shape sent to client script: agenda fields, the agenda-to-professional link, branch
        /// name and employee names. Times and dates are already formatted as strings.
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
            public Boolean bitLunes { get; set; }
            public Boolean bitMartes { get; set; }
            public Boolean bitMiercoles { get; set; }
            public Boolean bitJueves { get; set; }
            public Boolean bitViernes { get; set; }
            public Boolean bitSabado { get; set; }
            public Boolean bitDomingo { get; set; }
            public int intEmpresa { get; set; }
            public Boolean bitActivoAgenda { get; set; }
            public string strUsuarioCreacion { get; set; }
            public string datFechaCreacion { get; set; }
            public string strUsuarioModificacion { get; set; }
            public string datFechaModificacion { get; set; }
            public int intPkAgendaProfesional { get; set; }
            public int intIdSucursal { get; set; }
            public string suc_strNombre { get; set; }
            public Boolean bitActivoAgendaProfesional { get; set; }
            public string strIdentificacionEmpleado { get; set; }
            public string emp_nombre { get; set; }
            public string emp_primer_apellido { get; set; }
            public string emp_segundo_apellido { get; set; }
        }

        /// <summary>
        /// Returns null when there is no session, when the company has no agenda rows, and on any
        /// exception. Callers cannot tell these three cases apart.
        /// </summary>
        [WebMethod]
        public static List<AgendaProfesional> consultarAgendaProfesional()
        {
            try
            {
                List<AgendaProfesional> listAgendaProfesional = new List<AgendaProfesional>();

                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return null;

                AgendaBll consultaAgenda = new AgendaBll();
                DataTable dtAgendaProfesional = new DataTable();
                dtAgendaProfesional = consultaAgenda.consultarAgendaProfesional(session_Emp.cdgimnasio);

                if (dtAgendaProfesional.Rows.Count == 0)
                    return null;

                foreach (DataRow dr in dtAgendaProfesional.Rows)
                {
                    AgendaProfesional agendaProfesional = new AgendaProfesional();

                    agendaProfesional.intPkAgenda = Convert.ToInt32(dr["intPkAgenda"].ToString());
                    // Times under 12 hours get " .am" and the rest keep the column text plus "
                    // .pm", with no conversion to a 12-hour clock. For example, 09:30:00 gives
                    // "09:30:00 .am" and 14:00:00 gives "14:00:00 .pm".
                    agendaProfesional.timHoraInicial = (TimeSpan.Parse(dr["timHoraInicial"].ToString()).TotalHours < 12) ? TimeSpan.Parse(dr["timHoraInicial"].ToString()) + " .am" : dr["timHoraInicial"].ToString() + " .pm";
                    agendaProfesional.timHoraFinal = (TimeSpan.Parse(dr["timHoraFinal"].ToString()).TotalHours < 12) ? TimeSpan.Parse(dr["timHoraFinal"].ToString()) + " .am" : dr["timHoraFinal"].ToString() + " .pm";
                    agendaProfesional.intIntervalo = Convert.ToInt32(dr["intIntervalo"].ToString());
                    // ToShortDateString uses the server's current culture, so the date text the
                    // client receives depends on it.
                    agendaProfesional.datFechaInicialVigencia = Convert.ToDateTime(dr["datFechaInicialVigencia"].ToString()).ToShortDateString();
                    agendaProfesional.datFechaFinalVigencia = Convert.ToDateTime(dr["datFechaFinalVigencia"].ToString()).ToShortDateString();
                    agendaProfesional.bitLunes = Convert.ToBoolean(dr["bitLunes"].ToString());
                    agendaProfesional.bitMartes = Convert.ToBoolean(dr["bitMartes"].ToString());
                    agendaProfesional.bitMiercoles = Convert.ToBoolean(dr["bitMiercoles"].ToString());
                    agendaProfesional.bitJueves = Convert.ToBoolean(dr["bitJueves"].ToString());
                    agendaProfesional.bitViernes = Convert.ToBoolean(dr["bitViernes"].ToString());
                    agendaProfesional.bitSabado = Convert.ToBoolean(dr["bitSabado"].ToString());
                    agendaProfesional.bitDomingo = Convert.ToBoolean(dr["bitDomingo"].ToString());
                    agendaProfesional.intEmpresa = Convert.ToInt32(dr["intEmpresa"].ToString());
                    agendaProfesional.bitActivoAgenda = Convert.ToBoolean(dr["bitActivoAgenda"].ToString());
                    agendaProfesional.strUsuarioCreacion = dr["strUsuarioCreacion"].ToString();
                    agendaProfesional.datFechaCreacion = Convert.ToDateTime(dr["datFechaCreacion"].ToString()).ToShortDateString();
                    agendaProfesional.strUsuarioModificacion = dr["strUsuarioModificacion"].ToString();
                    agendaProfesional.datFechaModificacion = Convert.ToDateTime(dr["datFechaCreacion"].ToString()).ToShortDateString();
                    agendaProfesional.intPkAgendaProfesional = Convert.ToInt32(dr["intPkAgendaProfesional"].ToString());
                    agendaProfesional.intIdSucursal = Convert.ToInt32(dr["intIdSucursal"].ToString());
                    agendaProfesional.suc_strNombre = dr["suc_strNombre"].ToString();
                    agendaProfesional.bitActivoAgendaProfesional = Convert.ToBoolean(dr["bitActivoAgendaProfesional"].ToString());
                    agendaProfesional.strIdentificacionEmpleado = dr["strIdentificacionEmpleado"].ToString();
                    agendaProfesional.emp_nombre = dr["emp_nombre"].ToString();
                    agendaProfesional.emp_primer_apellido = dr["emp_primer_apellido"].ToString();
                    agendaProfesional.emp_segundo_apellido = dr["emp_segundo_apellido"].ToString();

                    listAgendaProfesional.Add(agendaProfesional);
                }

                return listAgendaProfesional;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// Returns null when there is no session, when the BLL returns no table, or on any
        /// exception. An empty table gives an empty list.
        /// </summary>
        [WebMethod]
        public static List<ProfesionalSalud> consultarProfesionales()
        {
            try
            {
                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return null;

                EspecialidadesBll especialidadBll = new EspecialidadesBll();
                DataTable dataProfesionales = new DataTable();
                dataProfesionales = especialidadBll.consultarProfesionalesSalud(session_Emp.cdgimnasio);

                if (dataProfesionales == null) return null;

                List<ProfesionalSalud> profesionales = new List<ProfesionalSalud>();

                foreach (DataRow dr in dataProfesionales.Rows)
                {
                    ProfesionalSalud profesional = new ProfesionalSalud();
                    profesional.bitAtenderAltoRiesgo = Convert.ToBoolean(dr["bitAtenderAltoRiesgo"]);
                    profesional.cdempleado = Convert.ToInt32(dr["cdempleado"]);
                    profesional.cdgimnasio = Convert.ToInt32(dr["cdgimnasio"]);
                    profesional.emp_celular = dr["emp_celular"].ToString();
                    profesional.emp_estado = Convert.ToBoolean(dr["emp_estado"]);
                    profesional.emp_identifi = dr["emp_identifi"].ToString();
                    profesional.emp_mail = dr["emp_mail"].ToString();
                    profesional.emp_nombre = dr["emp_nombre"].ToString();
                    profesional.emp_primer_apellido = dr["emp_primer_apellido"].ToString();
                    profesional.emp_segundo_apellido = dr["emp_segundo_apellido"].ToString();
                    profesional.emp_telefono = dr["emp_telefono"].ToString();
                    // intEmpresa and cdgimnasio both come from the cdgimnasio column.
                    profesional.intEmpresa = Convert.ToInt32(dr["cdgimnasio"]);
                    profesional.intFkEspecialidad = Convert.ToInt32(dr["intFkEspecialidad"]);
                    profesional.intPkEspecialidad = Convert.ToInt32(dr["intPkEspecialidad"]);
                    profesional.intPkEspecialidadEmpleado = Convert.ToInt32(dr["intPkEspecialidadEmpleado"]);
                    profesional.strDescripcion = dr["strDescripcion"].ToString();
                    profesional.strIdentificacionEmpleado = dr["strIdentificacionEmpleado"].ToString();
                    profesional.strNumeroRegistro = dr["strNumeroRegistro"].ToString();
                    // The column strColorCitas is exposed to the client as emp_color.
                    profesional.emp_color = dr["strColorCitas"].ToString();
                    // A DBNull or empty value turns into an empty string and is treated as true,
                    // so a professional with no state on record counts as enabled.
                    profesional.bitEstadoEspecialidad = string.IsNullOrEmpty(dr["bitEstadoEspecialidad"].ToString()) ? true : Convert.ToBoolean(dr["bitEstadoEspecialidad"]);
                    profesionales.Add(profesional);
                }

                return profesionales;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// dato is the agenda id as text; text that is not a number throws. The BLL's validated
        /// delete returning false is turned into an exception. Unlike the other methods, exceptions
        /// are rethrown, so the client gets a server error, such as "SesionMuerta" when there is no
        /// session. On success it returns the refreshed agenda list, or null when none remain.
        /// </summary>
        [WebMethod]
        public static List<AgendaProfesional> EliminarAgenda(string dato)
        {
            try
            {
                List<AgendaProfesional> listAgendaProfesional = new List<AgendaProfesional>();

                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) throw new Exception("SesionMuerta");

                AgendaBll agendaBllConsulta = new AgendaBll();
                Boolean respuesta = agendaBllConsulta.ElimnarAgendaConValidacion(session_Emp.cdgimnasio, Convert.ToInt32(dato));

                if (!respuesta) throw new Exception("Error, no es posible eliminar la agenda debido a que tiene citas asignadas disponibles");

                DataTable dtAgendaProfesional = new DataTable();
                dtAgendaProfesional = agendaBllConsulta.consultarAgendaProfesional(session_Emp.cdgimnasio);

                if (dtAgendaProfesional.Rows.Count == 0)
                    return null;

                foreach (DataRow dr in dtAgendaProfesional.Rows)
                {
                    AgendaProfesional agendaProfesional = new AgendaProfesional();

                    // Same row mapping and time formatting as consultarAgendaProfesional, so both
                    // methods give the client the same shape.
                    agendaProfesional.intPkAgenda = Convert.ToInt32(dr["intPkAgenda"].ToString());
                    agendaProfesional.timHoraInicial = (TimeSpan.Parse(dr["timHoraInicial"].ToString()).TotalHours < 12) ? TimeSpan.Parse(dr["timHoraInicial"].ToString()) + " .am" : dr["timHoraInicial"].ToString() + " .pm";
                    agendaProfesional.timHoraFinal = (TimeSpan.Parse(dr["timHoraFinal"].ToString()).TotalHours < 12) ? TimeSpan.Parse(dr["timHoraFinal"].ToString()) + " .am" : dr["timHoraFinal"].ToString() + " .pm";
                    agendaProfesional.intIntervalo = Convert.ToInt32(dr["intIntervalo"].ToString());
                    agendaProfesional.datFechaInicialVigencia = Convert.ToDateTime(dr["datFechaInicialVigencia"].ToString()).ToShortDateString();
                    agendaProfesional.datFechaFinalVigencia = Convert.ToDateTime(dr["datFechaFinalVigencia"].ToString()).ToShortDateString();
                    agendaProfesional.bitLunes = Convert.ToBoolean(dr["bitLunes"].ToString());
                    agendaProfesional.bitMartes = Convert.ToBoolean(dr["bitMartes"].ToString());
                    agendaProfesional.bitMiercoles = Convert.ToBoolean(dr["bitMiercoles"].ToString());
                    agendaProfesional.bitJueves = Convert.ToBoolean(dr["bitJueves"].ToString());
                    agendaProfesional.bitViernes = Convert.ToBoolean(dr["bitViernes"].ToString());
                    agendaProfesional.bitSabado = Convert.ToBoolean(dr["bitSabado"].ToString());
                    agendaProfesional.bitDomingo = Convert.ToBoolean(dr["bitDomingo"].ToString());
                    agendaProfesional.intEmpresa = Convert.ToInt32(dr["intEmpresa"].ToString());
                    agendaProfesional.bitActivoAgenda = Convert.ToBoolean(dr["bitActivoAgenda"].ToString());
                    agendaProfesional.strUsuarioCreacion = dr["strUsuarioCreacion"].ToString();
                    agendaProfesional.datFechaCreacion = Convert.ToDateTime(dr["datFechaCreacion"].ToString()).ToShortDateString();
                    agendaProfesional.strUsuarioModificacion = dr["strUsuarioModificacion"].ToString();
                    agendaProfesional.datFechaModificacion = Convert.ToDateTime(dr["datFechaCreacion"].ToString()).ToShortDateString();
                    agendaProfesional.intPkAgendaProfesional = Convert.ToInt32(dr["intPkAgendaProfesional"].ToString());
                    agendaProfesional.intIdSucursal = Convert.ToInt32(dr["intIdSucursal"].ToString());
                    agendaProfesional.suc_strNombre = dr["suc_strNombre"].ToString();
                    agendaProfesional.bitActivoAgendaProfesional = Convert.ToBoolean(dr["bitActivoAgendaProfesional"].ToString());
                    agendaProfesional.strIdentificacionEmpleado = dr["strIdentificacionEmpleado"].ToString();
                    agendaProfesional.emp_nombre = dr["emp_nombre"].ToString();
                    agendaProfesional.emp_primer_apellido = dr["emp_primer_apellido"].ToString();
                    agendaProfesional.emp_segundo_apellido = dr["emp_segundo_apellido"].ToString();

                    listAgendaProfesional.Add(agendaProfesional);
                }

                return listAgendaProfesional;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Steps run in order: refuse when the employee has pending appointments, delete each of
        /// that employee's agendas, delete the specialty record, then return the refreshed
        /// professional list. Every failure, including the pending-appointment refusal, returns
        /// null, so its message never reaches the client. Agendas already deleted before a later
        /// failure are not restored here.
        /// </summary>
        [WebMethod]
        public static List<ProfesionalSalud> EliminarConfiguracionProfesional(string idEspecialidad, string idEmpleado)
        {
            try
            {
                List<AgendaProfesional> listAgendaProfesional = new List<AgendaProfesional>();

                ObjSession session_Emp = new ObjSession();
                session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (session_Emp == null) return null;


                CitasBll citasBll = new CitasBll();
                DataTable dtCitas = new DataTable();
                // Pending appointments are looked up by the employee identification, within the
                // session's company.
                dtCitas = citasBll.consultarCitasPendientesDelProfesional(session_Emp.cdgimnasio, idEmpleado);

                if (dtCitas.Rows.Count > 0) throw new Exception("La configuración no se puede eliminar, porque exiten citas pendientes por ser atendidas");

                AgendaBll agendaBll = new AgendaBll();
                DataTable dtAgenda = new DataTable();
                dtAgenda = agendaBll.consultarAgendaDelProfesional(session_Emp.cdgimnasio, idEmpleado);

                // Calls the plain delete for each agenda id, since pending appointments were
                // already ruled out above.
                foreach (DataRow dr in dtAgenda.Rows)
                {
                    agendaBll.ElimnarAgenda(session_Emp.cdgimnasio, Convert.ToInt32(dr["intPkAgenda"].ToString()));
                }

                EspecialidadesBll especialidadBll = new EspecialidadesBll();

                // idEspecialidad is parsed as an int and passed with the company id. A false
                // result becomes an exception, and the catch turns that into null.
                if (!especialidadBll.eliminarEspecialidadEmpleado(Convert.ToInt32(idEspecialidad), session_Emp.cdgimnasio))
                    throw new Exception("Error al elminar la configuración del profesional");

                EspecialidadesBll especialidadBllFinal = new EspecialidadesBll();
                DataTable dataProfesionales = new DataTable();
                dataProfesionales = especialidadBllFinal.consultarProfesionalesSalud(session_Emp.cdgimnasio);

                // Rebuilds the list with the same mapping as consultarProfesionales, so the client
                // can redraw the list from the reply.
                if (dataProfesionales == null) return null;

                List<ProfesionalSalud> profesionalSalud = new List<ProfesionalSalud>();

                foreach (DataRow drPro in dataProfesionales.Rows)
                {
                    ProfesionalSalud profesional = new ProfesionalSalud();
                    profesional.bitAtenderAltoRiesgo = Convert.ToBoolean(drPro["bitAtenderAltoRiesgo"]);
                    profesional.cdempleado = Convert.ToInt32(drPro["cdempleado"]);
                    profesional.cdgimnasio = Convert.ToInt32(drPro["cdgimnasio"]);
                    profesional.emp_celular = drPro["emp_celular"].ToString();
                    profesional.emp_estado = Convert.ToBoolean(drPro["emp_estado"]);
                    profesional.emp_identifi = drPro["emp_identifi"].ToString();
                    profesional.emp_mail = drPro["emp_mail"].ToString();
                    profesional.emp_nombre = drPro["emp_nombre"].ToString();
                    profesional.emp_primer_apellido = drPro["emp_primer_apellido"].ToString();
                    profesional.emp_segundo_apellido = drPro["emp_segundo_apellido"].ToString();
                    profesional.emp_telefono = drPro["emp_telefono"].ToString();
                    profesional.intEmpresa = Convert.ToInt32(drPro["cdgimnasio"]);
                    profesional.intFkEspecialidad = Convert.ToInt32(drPro["intFkEspecialidad"]);
                    profesional.intPkEspecialidad = Convert.ToInt32(drPro["intPkEspecialidad"]);
                    profesional.intPkEspecialidadEmpleado = Convert.ToInt32(drPro["intPkEspecialidadEmpleado"]);
                    profesional.strDescripcion = drPro["strDescripcion"].ToString();
                    profesional.strIdentificacionEmpleado = drPro["strIdentificacionEmpleado"].ToString();
                    profesional.strNumeroRegistro = drPro["strNumeroRegistro"].ToString();
                    profesional.emp_color = drPro["strColorCitas"].ToString();
                    // Same rule as in consultarProfesionales: a missing state counts as enabled.
                    profesional.bitEstadoEspecialidad = string.IsNullOrEmpty(drPro["bitEstadoEspecialidad"].ToString()) ? true : Convert.ToBoolean(drPro["bitEstadoEspecialidad"]);
                    profesionalSalud.Add(profesional);
                }

                return profesionalSalud;
            }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// metodo para inhabilitar profesional
        /// </summary>
        [WebMethod]
        public static string habilitarInhabilitarProfesional(bool bitHabilita, string idEmpleado, int cdGimnasio)
        {
            // bitHabilita passes straight to the BLL, and the company comes from the session.
            // Unlike the other string replies, the two result texts carry no status prefix, and
            // exceptions are rethrown to the caller.
            try
            {
                ObjSession session_Emp = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Emp == null) return "Reload," + VirtualPathUtility.ToAbsolute("~/Empleado/Default.aspx");

                EmpleadosBll EmpleadosBll = new EmpleadosBll();
                if (EmpleadosBll.habilitarInhabilitarProfesional(bitHabilita, idEmpleado, session_Emp.cdgimnasio))
                    return "El profesional fue Habilitado/Inhabilitado con éxito";
                else
                    return "No se pudo actualizar el profesional";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
