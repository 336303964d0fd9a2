/*
 * Lets an employee record the outcome of a scheduled client activity and browse the activity list
 * through a grid of filters. On the first request, Page_Load fills the state list and binds the
 * activity grid with default parameters, then builds the filter grid from that grid. Client script
 * calls the static page method cargaAjaxAsync, which stores the chosen activity id and its last
 * activity date in session. The edit button later reads those session values, validates the form,
 * reloads the activity and saves a rebuilt copy through ModComRegActividadBll. Every step reads
 * the employee object stored under the "Empleado" session key.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ClosedXML.Excel;

namespace Solnotra.NorriVo.Empleado
{
    /// <summary>
    /// Code-behind for the activity registration page; the protected fields below are the page's
    /// server controls, filled in by the page framework from the markup.
    /// </summary>
    public class Empleado_ModComRegActividad22 : Page
    {
        protected Label lblMensaje;
        protected HtmlGenericControl contenedorRegistro;
        protected TextBox txtClienteActividad;
        protected TextBox txtUltimaActividad;
        protected DropDownList DropDownList_Estados;
        protected TextBox TexBoxResultado;
        protected TextBox TextBoxTPosponer;
        /// <summary>
        /// Provides the time of day that registrarActividad joins to the postpone date typed in
        /// TextBoxTPosponer.
        /// </summary>
        protected WebControls.Horario_Clase.Empleado_WebControls_Horario_Clase_SelectorHora SelectorHoraComprom;
        /// <summary>
        /// Validation requires either this or chkNoRenueva to be checked, but only this one's state
        /// is stored, as bitrenueva.
        /// </summary>
        protected RadioButton chkRenueva;
        protected RadioButton chkNoRenueva;
        protected TextBox txtPorqueRenueva;
        protected Button Button1;
        protected HtmlGenericControl gridViewClientes;
        protected GridView grvFiltros;
        protected Button btn_Filtrar;
        protected GridView GridView_ModComRegActividad;
        /// <summary>
        /// actualizarFiltros appends argument placeholders to this source's SelectCommand on each
        /// call, so its argument list is positional and built at run time.
        /// </summary>
        protected SqlDataSource sds_RegActividad;
        protected HtmlGenericControl gridViewHistorialAct;
        protected GridView GridViewHistorial;
        /// <summary>
        /// Its cdgimnasio and cli_identifi parameters are set on each history click, just before
        /// GridViewHistorial is rebound.
        /// </summary>
        protected SqlDataSource sds_Historial;

        /// <summary>
        /// Holds the id parsed from cell 1 of the last grid row handled in this request; as a page
        /// instance field it starts over on every request.
        /// </summary>
        private int ActividadId;

        public int valorDropDown = 0;

        public eFiltroModComProgramActividad FiltroProperty { get; set; }            //propiedad para cargar el filtro con eFiltro

        /// <summary>
        /// Static, but backed by the current request's session, so each user session keeps its own
        /// value; a missing key falls back to 0. It is written by cargaAjaxAsync and read by the
        /// edit button.
        /// </summary>
        public static int intvalorKey
        {
            get { return int.Parse((HttpContext.Current.Session["intvalorKey"] ?? 0).ToString()); }// En la propiedad "get" del Session, devuelve el valor de la variable contenida en este caso la variable "session)
            set { HttpContext.Current.Session["intvalorKey"] = value; }                          // Esto es como "SET" de la propiedad (Aquí hay que asignarle un valor a la variable "session")
        }

        /// <summary>
        /// Has no usable default: when cargaAjaxAsync has not stored a date, the fallback 0 becomes
        /// the string "0", which DateTime.Parse cannot read, so it throws.
        /// </summary>
        public static DateTime fechaUltimaActividad
        {
            get { return DateTime.Parse((HttpContext.Current.Session["fechaUltimaActividad"] ?? 0).ToString()); }// En la propiedad "get" del Session, devuelve el valor de la variable contenida en este caso la variable "session)
            set { HttpContext.Current.Session["fechaUltimaActividad"] = value; }                          // Esto es como "SET" de la propiedad (Aquí hay que asignarle un valor a la variable "session")
        }

        /// <summary>
        /// The theme has to be set in PreInit. Later page events are too late. When the employee
        /// session object is missing, the theme is left unset and Page_Load's session check runs.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession empleado = new ObjSession();
            empleado = (ObjSession)Session["Empleado"];
            if (empleado != null)
                Theme = empleado.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e) // Carga la Pagina
        {
            ObjSession usuario = new ObjSession();
            Funciones Funcion = new Funciones();
            try
            {
                // Stops the load quietly when RegistrarSesion.ValidarSiHaySesion returns false.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                if (Session["Empleado"] != null)
                {
                    usuario = (ObjSession)Session["Empleado"];
                    ModComProgramActividadBll modComProgActividad = new ModComProgramActividadBll(usuario.cdgimnasio);
                    var lstModComProgActividad = modComProgActividad.GetAllList(usuario.cdgimnasio);
                    // Binding only on the first request means later postbacks do not rebind the
                    // state list, which would replace the user's current selection before the
                    // click handlers read it.
                    if (!IsPostBack)
                    {
                        LlenarEstados();
                        llenarGrvModComRegActividad(usuario.cdgimnasio);
                    }
                }
            }
            catch (Exception ex)
            {
                // Mostrar_Mensaje is called with 2 for every error in this page and with 1 for the
                // success message.
                lblMensaje.Text = Funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Saves the form's result for the activity chosen in the browser. Validation, loading and
        /// the update each raise an exception carrying a user-facing text. The outer catch shows
        /// that text, so nothing is saved after the first failure.
        /// </summary>
        protected void btnEditarActividad_Click(object sender, EventArgs e)
        {
            Funciones Funcion = new Funciones();
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)Session["Empleado"];
                // Throws on the first form rule broken, before any data is read.
                validarRegistroActividad();
                ModComRegActividadBll registrarActividad = new ModComRegActividadBll();
                gim_ModComProgramActividad lstActividad = new gim_ModComProgramActividad();
                // The id comes from session, set earlier by cargaAjaxAsync; it is 0 if that call
                // never ran.
                var id= intvalorKey;
                lstActividad = actividadActual(id);
                // Treats an activity from another gym the same as a missing one, so a stale or
                // foreign id in session cannot be updated from this employee's session.
                if (lstActividad == null || lstActividad.cdgimnasio != empleado.cdgimnasio) throw new Exception("La actividad seleccionada no existe");
                try
                {
                    // The update receives a new object built from the stored activity plus the
                    // form values, not the loaded instance itself.
                    registrarActividad.Update(this.registrarActividad(lstActividad));
                }
                catch (Exception)
                {
                    // Replaces whatever the data layer threw with one generic message for the
                    // user.
                    throw new Exception("Error al actualizar la actividad");
                }
                
                lblMensaje.Text = Funcion.Mostrar_Mensaje("La actividad ha sido actualizada con éxito", 1);
                // After a successful save, the form is cleared and the state list and both grids
                // are rebound, so the saved row shows its new values.
                limpiarCampos();
                GridView_ModComRegActividad.DataBind();
                ModComProgramActividadBll modComProgActividad = new ModComProgramActividadBll(empleado.cdgimnasio);
                var lstModComProgActividad = modComProgActividad.GetAllList(empleado.cdgimnasio);
                LlenarEstados();
                llenarGrvModComRegActividad(empleado.cdgimnasio);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = Funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void GridView_ModComRegActividad_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones Funcion = new Funciones();
            try
            {
                // Header, footer and pager rows are skipped; only data rows carry an id in cell 1.
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // If cell 1 is not numeric, int.Parse throws and the message goes to
                    // lblMensaje. A value of zero or below is stored as 0.
                    GridViewRow gvRow = e.Row;
                    // Establece en la variable que almacena el valor del IntID del ModComProgramActividad con respecto a la fila seleccionada
                    if(int.Parse(gvRow.Cells[1].Text) > 0)
                        ActividadId = int.Parse(gvRow.Cells[1].Text);
                    else
                        ActividadId = 0;
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = Funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void GridView_ModComRegActividad_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Funciones Funcion = new Funciones();
            try
            {
                // Rebinding through the filter handler rebuilds the query from the current filter
                // rows before the selected row's cell 1 is read.
                GridView_ModComRegActividad.SelectedIndex = e.NewPageIndex;
                btn_Filtrar_Click(sender, e);
                if (GridView_ModComRegActividad.Rows.Count > 0 && GridView_ModComRegActividad.SelectedRow != null)
                {
                    GridViewRow gvRow = GridView_ModComRegActividad.SelectedRow;
                    if (gvRow.RowType == DataControlRowType.DataRow)
                    {
                        // Establece en la variable que almacena el valor del IntID del ModComProgramActividad con respecto a la fila seleccionada
                        if (int.Parse(gvRow.Cells[1].Text) > 0)
                            ActividadId = int.Parse(gvRow.Cells[1].Text);
                        else
                            ActividadId = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = Funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        
        /// <summary>
        /// Runs once for each row bound into grvFiltros. Filtro receives the employee's gym and
        /// code, then fills that row's filter controls; the event args are passed by reference.
        /// </summary>
        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Filtro Filtro = new Filtro();
            Funciones Funcion = new Funciones();
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)Session["Empleado"];
                Filtro.gimnasioActua = empleado.cdgimnasio;
                Filtro.usuarioActual = empleado.codigoEmpleado.ToString();
                Filtro.cargarOpcionesFiltrosRegActi(ref e, grvFiltros);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = Funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Funciones Funcion = new Funciones();
            try
            {
                actualizarFiltros();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = Funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnVerHistorial_Click(object sender, ImageClickEventArgs e)
        {
            Funciones Funcion = new Funciones();
            try
            {
                ObjSession empleado = new ObjSession();
                lblMensaje.Text = string.Empty;
                // Each client row's image button carries the client identifier in CommandArgument.
                ImageButton img = (ImageButton)sender;
                string codigocliente = img.CommandArgument;
                empleado = (ObjSession)Session["Empleado"];
                sds_Historial.SelectParameters["cdgimnasio"].DefaultValue = empleado.cdgimnasio.ToString();
                sds_Historial.SelectParameters["cli_identifi"].DefaultValue = codigocliente;
                GridViewHistorial.DataBind();
                // Shows the history panel and hides both the registration form and the client
                // grid.
                gridViewHistorialAct.Style.Add("display", "block");
                contenedorRegistro.Style.Add("display", "none");
                gridViewClientes.Style.Add("display","none");
            }
            catch (Exception ex)
            {
                lblMensaje.Text = Funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        #region Funciones

        /// <summary>
        /// Looks the activity up through a BLL scoped to the employee's gym. The caller handles a
        /// null result as a missing activity.
        /// </summary>
        private gim_ModComProgramActividad actividadActual(int intID)
        {
            try
            {
                ObjSession empleado = new ObjSession();
                empleado = (ObjSession)Session["Empleado"];
                ModComProgramActividadBll modComProgActividad = new ModComProgramActividadBll(empleado.cdgimnasio);
                return modComProgActividad.GetByintID(intID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // Carga los valores para la BD en el objeto ModComRegActividad
        private gim_ModComProgramActividad registrarActividad(gim_ModComProgramActividad actividadActual)
        {
            try
            {
                gim_ModComProgramActividad ModComProgramActividad = new gim_ModComProgramActividad();
                ModComProgramActividad.cdgimnasio = actividadActual.cdgimnasio;
                ModComProgramActividad.cli_identifi = actividadActual.cli_identifi;
                ModComProgramActividad.dtmfechaCreacion = DateTime.Now;
                ModComProgramActividad.intprioridad = actividadActual.intprioridad;
                ModComProgramActividad.inttipoActividad = actividadActual.inttipoActividad;
                ModComProgramActividad.strObjetivo = actividadActual.strObjetivo;
                if (!string.IsNullOrEmpty(TextBoxTPosponer.Text))
                {
                    // Joins the typed date with the selector's time of day, which a TimeSpan
                    // prints as hh:mm:ss, then parses the combined text.
                    DateTime fecha = Convert.ToDateTime(TextBoxTPosponer.Text + " " + SelectorHoraComprom.Horaseleccionada.TimeOfDay);
                    ModComProgramActividad.dtmfechaComprom = fecha;
                    ModComProgramActividad.dtmPosponerAlerta = fecha;
                    // Counts only whole days, because TimeSpan.Days drops the remainder. For
                    // example, a date 3 days and 5 hours after now gives 3.
                    ModComProgramActividad.intposponerAlerta = (fecha -ModComProgramActividad.dtmfechaCreacion).Days;
                }
                else
                {
                    // A commitment still in the future is kept but moved one minute later, so a
                    // commitment two hours away becomes two hours and one minute away. A past one
                    // becomes the creation time.
                    if (ModComProgramActividad.dtmfechaCreacion < actividadActual.dtmfechaComprom)
                        ModComProgramActividad.dtmfechaComprom = actividadActual.dtmfechaComprom.AddMinutes(1);
                    else
                        ModComProgramActividad.dtmfechaComprom = ModComProgramActividad.dtmfechaCreacion;

                    ModComProgramActividad.dtmPosponerAlerta = actividadActual.dtmPosponerAlerta;
                    ModComProgramActividad.intposponerAlerta = actividadActual.intposponerAlerta;
                }
                ModComProgramActividad.inttiempoActividad = actividadActual.inttiempoActividad;
                ModComProgramActividad.intalerta = actividadActual.intalerta;
                ModComProgramActividad.emp_identifi = actividadActual.emp_identifi;
                ModComProgramActividad.estado = Convert.ToInt32(DropDownList_Estados.SelectedValue);
                ModComProgramActividad.strresultado = TexBoxResultado.Text;
                // The ternary simply yields chkRenueva.Checked; chkNoRenueva is never stored.
                ModComProgramActividad.bitrenueva = chkRenueva.Checked ? true : false;
                ModComProgramActividad.strrazonRenueva = txtPorqueRenueva.Text;
                ModComProgramActividad.bitAutomatico = actividadActual.bitAutomatico;
                ModComProgramActividad.intPlantillaAutom = actividadActual.intPlantillaAutom;
                ModComProgramActividad.bitenvioAlerta = actividadActual.bitenvioAlerta;
                ModComProgramActividad.dtmEnvioAlerta = actividadActual.dtmEnvioAlerta;
                ModComProgramActividad.bitenvioEmailAutom = actividadActual.bitenvioEmailAutom;
                ModComProgramActividad.dtmEnvioEmailAutom = actividadActual.dtmEnvioEmailAutom;
                ModComProgramActividad.intPeriodicidad = actividadActual.intPeriodicidad;
                ModComProgramActividad.intSucursal = actividadActual.intSucursal;
                ModComProgramActividad.cam_id = actividadActual.cam_id;
                // Copying the key is what makes Update replace the existing record rather than
                // describe a new one.
                ModComProgramActividad.IntID = actividadActual.IntID;
                return ModComProgramActividad;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// validarRegistroActividad rejects a list with fewer than two items and treats the value
        /// "-1" as no selection, so the bound items must fit those rules.
        /// </summary>
        private void LlenarEstados()
        {
            ObjSession empleado = new ObjSession();
            empleado = (ObjSession)Session["Empleado"];
            ModComEstadosBll modComEstadosBll = new ModComEstadosBll();
            DropDownList_Estados.DataSource = modComEstadosBll.GetModComEstados(empleado.cdgimnasio);
            //Nombre De Columna De Tabla
            DropDownList_Estados.DataValueField = "ModCom_es_codigo";
            //Campo(Columna) De La Tabla Que Tiene La Descripción
            DropDownList_Estados.DataTextField = "ModCom_es_descripcion";
            DropDownList_Estados.DataBind();
        }

        /// <summary>
        /// Order matters here. actualizarFiltros runs while grvFiltros still has no rows, so it
        /// takes its default branch and binds the activity grid. Only then is the filter grid built
        /// from that grid and its data source. Binding the filters first would send
        /// actualizarFiltros into its row-index branch.
        /// </summary>
        private void llenarGrvModComRegActividad(int cdgimnasio)
        {
            Filtro Filtro = new Filtro();
            actualizarFiltros();
            grvFiltros.DataSource = Filtro.llenarGrvFiltro(GridView_ModComRegActividad, sds_RegActividad).DefaultView;
            grvFiltros.DataBind();
        }

        /// <summary>
        /// Works in two modes. With no filter rows it applies defaults. Otherwise it reads the
        /// filter controls by fixed row index. In both modes it appends arguments to SelectCommand
        /// in a fixed order: employee, date pair, code pair, activity pair, client pair, objective
        /// pair, result pair. The rows in grvFiltros must keep that layout.
        /// </summary>
        private void actualizarFiltros()
        {
            ObjSession usuario = new ObjSession();
            usuario = (ObjSession)Session["Empleado"];
            // With no filter rows, the defaults are: current gym, state "1", the current employee,
            // operator ">" and a date five days back.
            if (grvFiltros.Rows.Count == 0)
            {
                sds_RegActividad.SelectParameters["cdgimnasio"].DefaultValue = usuario.cdgimnasio.ToString();
                sds_RegActividad.SelectParameters["estado"].DefaultValue = "1";

                Parameter para = new Parameter("empleado");
                sds_RegActividad.SelectParameters.Add(para);
                sds_RegActividad.SelectCommand += ",@empleado";
                sds_RegActividad.SelectParameters["empleado"].DefaultValue = usuario.codigoEmpleado.ToString();

                para = new Parameter("strTipoBFecha");
                sds_RegActividad.SelectParameters.Add(para);
                sds_RegActividad.SelectCommand += ",@strTipoBFecha";
                sds_RegActividad.SelectParameters["strTipoBFecha"].DefaultValue = ">";

                para = new Parameter("fecha");
                sds_RegActividad.SelectParameters.Add(para);
                sds_RegActividad.SelectCommand += ",@fecha";
                // Produces text like "yyyyMMdd 00:00" for midnight five days before today, the
                // same compact form the date filter sends below.
                sds_RegActividad.SelectParameters["fecha"].DefaultValue = DateTime.Now.AddDays(-5).ToString("yyyyMMdd") + " 00:00";
            }
            else
            {
                // Row 7 holds the state filter and row 6 the employee filter; the indexes must
                // match the order in which Filtro.llenarGrvFiltro lays out the rows.
                DropDownList Estado = (DropDownList)grvFiltros.Rows[7].FindControl("ddl_Filtro");
                sds_RegActividad.SelectParameters["estado"].DefaultValue = Estado.SelectedValue;

                DropDownList Empleado = (DropDownList)grvFiltros.Rows[6].FindControl("ddl_Filtro");
                if (Empleado.SelectedValue == "TODOS")
                    sds_RegActividad.SelectCommand += ", null";
                else
                {
                    sds_RegActividad.SelectCommand += ",@empleado";
                    sds_RegActividad.SelectParameters["empleado"].DefaultValue = Empleado.SelectedValue;
                }

                TextBox txtFecha = (TextBox)grvFiltros.Rows[3].FindControl("txt_Filtro");
                DropDownList ddlFecha = (DropDownList)grvFiltros.Rows[3].FindControl("ddl_Filtro");
                // A filter counts as inactive only when its text is empty and its operator is at
                // neither index 2 nor index 3. Those two operators apply even with empty text, in
                // which case "." is sent as the value. Each inactive filter still adds two nulls,
                // so later arguments keep their positions.
                if (txtFecha.Text.Length == 0 && ddlFecha.SelectedIndex != 2 && ddlFecha.SelectedIndex != 3)
                    sds_RegActividad.SelectCommand += ",null,null";
                else
                {
                    sds_RegActividad.SelectCommand += ",@strTipoBFecha,@fecha";
                    sds_RegActividad.SelectParameters["strTipoBFecha"].DefaultValue = ddlFecha.SelectedValue;
                    // Turns browser date-time text of the form YYYY-MM-DDTHH:MM into YYYYMMDD
                    // HH:MM, matching the default date format.
                    sds_RegActividad.SelectParameters["fecha"].DefaultValue = txtFecha.Text.Length == 0 ? "." : txtFecha.Text.Replace("-", "").Replace("T", " ");
                }

                // The txtFecha and ddlFecha variables are reused here for non-date filters; row 0
                // is the code filter.
                txtFecha = (TextBox)grvFiltros.Rows[0].FindControl("txt_Filtro");
                ddlFecha = (DropDownList)grvFiltros.Rows[0].FindControl("ddl_Filtro");
                if (txtFecha.Text.Length == 0 && ddlFecha.SelectedIndex != 2 && ddlFecha.SelectedIndex != 3)
                    sds_RegActividad.SelectCommand += ",null,null";
                else
                {
                    // Each parameter is added only when the collection lacks it, so a name never
                    // appears twice even if the markup already declares it.
                    if (sds_RegActividad.SelectParameters["strTipoBCodigo"] == null)
                    {
                        Parameter para = new Parameter("strTipoBCodigo");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    if (sds_RegActividad.SelectParameters["Codigo"] == null)
                    {
                        Parameter para = new Parameter("Codigo");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    sds_RegActividad.SelectCommand += ",@strTipoBCodigo,@Codigo";
                    sds_RegActividad.SelectParameters["strTipoBCodigo"].DefaultValue = ddlFecha.SelectedValue;
                    sds_RegActividad.SelectParameters["Codigo"].DefaultValue = txtFecha.Text.Length == 0 ? "." : txtFecha.Text;
                }

                // Row 1 is the activity filter and follows the same empty-text and operator rule.
                txtFecha = (TextBox)grvFiltros.Rows[1].FindControl("txt_Filtro");
                ddlFecha = (DropDownList)grvFiltros.Rows[1].FindControl("ddl_Filtro");
                if (txtFecha.Text.Length == 0 && ddlFecha.SelectedIndex != 2 && ddlFecha.SelectedIndex != 3)
                    sds_RegActividad.SelectCommand += ",null,null";
                else
                {
                    if (sds_RegActividad.SelectParameters["strTipoBActividad"] == null)
                    {
                        Parameter para = new Parameter("strTipoBActividad");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    if (sds_RegActividad.SelectParameters["Actividad"] == null)
                    {
                        Parameter para = new Parameter("Actividad");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    sds_RegActividad.SelectCommand += ",@strTipoBActividad,@Actividad";
                    sds_RegActividad.SelectParameters["strTipoBActividad"].DefaultValue = ddlFecha.SelectedValue;
                    sds_RegActividad.SelectParameters["Actividad"].DefaultValue = txtFecha.Text.Length == 0 ? "." : txtFecha.Text;
                }

                // Row 2 is the client filter.
                txtFecha = (TextBox)grvFiltros.Rows[2].FindControl("txt_Filtro");
                ddlFecha = (DropDownList)grvFiltros.Rows[2].FindControl("ddl_Filtro");
                if (txtFecha.Text.Length == 0 && ddlFecha.SelectedIndex != 2 && ddlFecha.SelectedIndex != 3)
                    sds_RegActividad.SelectCommand += ",null,null";
                else
                {
                    if (sds_RegActividad.SelectParameters["strTipoBCliente"] == null)
                    {
                        Parameter para = new Parameter("strTipoBCliente");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    if (sds_RegActividad.SelectParameters["Cliente"] == null)
                    {
                        Parameter para = new Parameter("Cliente");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    sds_RegActividad.SelectCommand += ",@strTipoBCliente,@Cliente";
                    sds_RegActividad.SelectParameters["strTipoBCliente"].DefaultValue = ddlFecha.SelectedValue;
                    sds_RegActividad.SelectParameters["Cliente"].DefaultValue = txtFecha.Text.Length == 0 ? "." : txtFecha.Text;
                }

                // Row 4 is the objective filter.
                txtFecha = (TextBox)grvFiltros.Rows[4].FindControl("txt_Filtro");
                ddlFecha = (DropDownList)grvFiltros.Rows[4].FindControl("ddl_Filtro");
                if (txtFecha.Text.Length == 0 && ddlFecha.SelectedIndex != 2 && ddlFecha.SelectedIndex != 3)
                    sds_RegActividad.SelectCommand += ",null,null";
                else
                {
                    if (sds_RegActividad.SelectParameters["strTipoBObjetivo"] == null)
                    {
                        Parameter para = new Parameter("strTipoBObjetivo");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    if (sds_RegActividad.SelectParameters["Objetivo"] == null)
                    {
                        Parameter para = new Parameter("Objetivo");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    sds_RegActividad.SelectCommand += ",@strTipoBObjetivo,@Objetivo";
                    sds_RegActividad.SelectParameters["strTipoBObjetivo"].DefaultValue = ddlFecha.SelectedValue;
                    sds_RegActividad.SelectParameters["Objetivo"].DefaultValue = txtFecha.Text.Length == 0 ? "." : txtFecha.Text;
                }

                // Row 5 is the result filter, the last argument pair in the command.
                txtFecha = (TextBox)grvFiltros.Rows[5].FindControl("txt_Filtro");
                ddlFecha = (DropDownList)grvFiltros.Rows[5].FindControl("ddl_Filtro");
                if (txtFecha.Text.Length == 0 && ddlFecha.SelectedIndex != 2 && ddlFecha.SelectedIndex != 3)
                    sds_RegActividad.SelectCommand += ",null,null";
                else
                {
                    if (sds_RegActividad.SelectParameters["strTipoBResultado"] == null)
                    {
                        Parameter para = new Parameter("strTipoBResultado");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    if (sds_RegActividad.SelectParameters["Resultado"] == null)
                    {
                        Parameter para = new Parameter("Resultado");
                        sds_RegActividad.SelectParameters.Add(para);
                    }
                    sds_RegActividad.SelectCommand += ",@strTipoBResultado,@Resultado";
                    sds_RegActividad.SelectParameters["strTipoBResultado"].DefaultValue = ddlFecha.SelectedValue;
                    sds_RegActividad.SelectParameters["Resultado"].DefaultValue = txtFecha.Text.Length == 0 ? "." : txtFecha.Text;
                }
            }
            // Both modes end by rebinding the activity grid with the command just built.
            GridView_ModComRegActividad.DataBind();
        }

        /// <summary>
        /// Clears the free-text and renewal inputs; the state list and time selector are left as
        /// they are, and the caller rebinds the state list right after.
        /// </summary>
        private void limpiarCampos()
        {
            txtClienteActividad.Text = string.Empty;
            TexBoxResultado.Text = string.Empty;
            chkRenueva.Checked = false;
            chkNoRenueva.Checked = false;
            TextBoxTPosponer.Text = string.Empty;
            txtPorqueRenueva.Text = string.Empty;
        }
        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, so the user sees one message
        /// at a time.
        /// </summary>
        private void validarRegistroActividad()
        {            
            if (DropDownList_Estados.Items.Count < 2) throw new Exception("No existe estados cargados");
            if (DropDownList_Estados.SelectedValue == "-1") throw new Exception("Debe seleccionar un estado");
            if (!chkRenueva.Checked && !chkNoRenueva.Checked) throw new Exception("El campo renueva (S/N) es obligatorio");
            if (String.IsNullOrEmpty(TexBoxResultado.Text)) throw new Exception("El campo resultado es obligatorio");
            if (String.IsNullOrEmpty(txtPorqueRenueva.Text)) throw new Exception("El campo porqué renueva es obligatorio");
            // State "4" also requires a postpone date that falls on a later calendar day than the
            // last activity. Only dates are compared, so with a last activity on day D, day D is
            // rejected and day D+1 is accepted.
            if (DropDownList_Estados.SelectedValue == "4")
            {
                if (String.IsNullOrEmpty(TextBoxTPosponer.Text)) throw new Exception("Si va a posponer la actividad debe seleccionar una fecha");
                if (fechaUltimaActividad.Date >= Convert.ToDateTime(TextBoxTPosponer.Text).Date) throw new Exception("La fecha de posponer la actividad debe ser mayor a la fecha de la última actividad");
            }
        }

        /// <summary>
        /// A page method called from client script when a row is chosen. Being static, it cannot
        /// touch page controls and only records the activity id and last activity date in session
        /// for the edit button. Text that is not numeric or not a date makes the conversions throw.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string cargaAjaxAsync(string strClave,string UltimaActividad)
        {
            fechaUltimaActividad = Convert.ToDateTime(UltimaActividad);
            intvalorKey = Convert.ToInt32(strClave);
            return "ok"; // Solo se ejecutó el código javascript pero no necesito retornar nada...
        }
        #endregion
    }
}
