/*
 * Shows an employee the clients of the cdgimnasio held in the "Empleado" session, with a button
 * per client that opens that client's plans, transactions or registration steps in separate grids.
 * The client grid is bound once on first load. Afterwards, paging and the filter button rebind it
 * through Filtro.filtrarDatos, and sorting goes through Orden.ordenarGrv. The filter panel is
 * offered only when the first bind fills a whole page. Every handler except Page_PreInit catches
 * exceptions and shows them in lblMensaje through Funciones.Mostrar_Mensaje.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.Empleado
{
    public class EstadoActualCliente : System.Web.UI.Page
    {
        /// <summary>
        /// These protected fields are filled by ASP.NET with the markup controls that have the same
        /// ID, so renaming one here without renaming it in the markup leaves the field null.
        /// </summary>
        protected Label lblMensaje;
        protected Label lbl_Planes;
        protected GridView grv_Planes;
        protected Label lbl_Transacciones;
        protected GridView grv_Transacciones;
        protected Label lbl_PasosRegistro;
        protected GridView grv_PasosRegistro;
        protected CheckBox chk_Filtros;
        protected HtmlGenericControl div_filtros;
        protected GridView grvFiltros;
        protected Button btn_Filtrar;
        protected GridView grv_Clientes;
        /// <summary>
        /// Each data source feeds the grid of the same suffix; its cdgimnasio and client parameters
        /// are set in code just before each DataBind.
        /// </summary>
        protected SqlDataSource sds_Clientes;
        protected SqlDataSource sds_Planes;
        protected SqlDataSource sds_PasosRegistro;
        protected SqlDataSource sds_Transacciones;

        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession obj_Session = new ObjSession();
            obj_Session = (ObjSession)Session["Empleado"];
            // Runs before Page_Load's session check, so the theme is skipped when there is no
            // session; the theme must be set in PreInit or it has no effect.
            if (obj_Session != null)
                Theme = obj_Session.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                // When ValidarSiHaySesion returns false, the load stops before any binding.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)Session["Empleado"];
                // Pressing Enter in the form triggers the filter button rather than another button
                // on the page.
                Form.DefaultButton = btn_Filtrar.UniqueID;
                // Clearing the label on every request means an error message shows only for the
                // postback that raised it.
                lblMensaje.Text = "";
                // Only the first request binds the client grid; on postbacks the handlers below
                // decide whether to rebind.
                if (!IsPostBack)
                    cargarGrvClientes();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                // Unchecking hides the filter panel and rebinds the list through
                // cargarGrvClientes, the same path used on first load.
                div_filtros.Visible = chk_Filtros.Checked;
                if (!chk_Filtros.Checked)
                    cargarGrvClientes();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_Clientes_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // The third cell is matched on its rendered text, so this relies on that
                    // column's position and exact wording; rows reading SIN USUARIO are coloured
                    // red.
                    if (e.Row.Cells[2].Text == "SIN USUARIO")
                        e.Row.Cells[2].ForeColor = System.Drawing.Color.Red;
                    // FindControl takes the button from the row template; if the template lacks
                    // it, the cast gives null, reading Text throws, and the catch reports the
                    // error.
                    Button btn_Planes = (Button)e.Row.FindControl("btn_Planes");
                    // A button whose text is 0 turns red, and the same rule applies to the
                    // transaction and registration-step buttons below.
                    if (btn_Planes.Text == "0")
                        btn_Planes.ForeColor = System.Drawing.Color.Red;
                    Button btn_Transacciones = (Button)e.Row.FindControl("btn_Transacciones");
                    if (btn_Transacciones.Text == "0")
                        btn_Transacciones.ForeColor = System.Drawing.Color.Red;
                    Button btn_PasosRegistro = (Button)e.Row.FindControl("btn_PasosRegistro");
                    if (btn_PasosRegistro.Text == "0")
                        btn_PasosRegistro.ForeColor = System.Drawing.Color.Red;
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_Clientes_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                // The new page index is set first, and then the filter handler reapplies the
                // current filters and rebinds, so the page that is shown keeps the filtering.
                grv_Clientes.PageIndex = e.NewPageIndex;
                btn_Filtrar_Click(sender, e);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_Clientes_Sorting(object sender, GridViewSortEventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                Orden ord = new Orden();
                // ordenarGrv receives both the grid and its data source and returns the grid,
                // which replaces the field.
                grv_Clientes = ord.ordenarGrv(grv_Clientes, sds_Clientes, e.SortExpression);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones f = new Funciones();
            Filtro fil = new Filtro();
            try
            {
                // Runs for each row of the filter grid; the event args go by ref to
                // Filtro.cargarOpcionesFiltros together with grvFiltros, to fill that row's
                // options.
                fil.cargarOpcionesFiltros(ref e, grvFiltros);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Planes_Click(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                Button btn_Planes = (Button)sender;
                // CommandArgument carries the row's client identification, which becomes the plans
                // query key; cdgimnasio comes from the session. If the session holds no employee,
                // reading cdgimnasio throws and the message is shown.
                String Identificacion = btn_Planes.CommandArgument;
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)Session["Empleado"];
                cargarGrvPlanes(Identificacion, obj_Session.cdgimnasio);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Transacciones_Click(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                Button btn_Transacciones = (Button)sender;
                String Identificacion = btn_Transacciones.CommandArgument;
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)Session["Empleado"];
                cargarGrvTransacciones(Identificacion, obj_Session.cdgimnasio);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_PasosRegistro_Click(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                Button btn_PasosRegistro = (Button)sender;
                // The same CommandArgument value is passed as the Usuario parameter of the
                // registration-steps query, not as Identificacion.
                String Identificacion = btn_PasosRegistro.CommandArgument;
                ObjSession obj_Session = new ObjSession();
                obj_Session = (ObjSession)Session["Empleado"];
                cargarGrvPasosRegistro(Identificacion, obj_Session.cdgimnasio);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Funciones f = new Funciones();

            try
            {
                Filtro fil = new Filtro();
                // filtrarDatos takes the data source and the filter grid and returns the source
                // that DataBind then uses, at the grid's current PageIndex.
                sds_Clientes = fil.filtrarDatos(sds_Clientes, grvFiltros);
                grv_Clientes.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        private void cargarGrvClientes()
        {
            Filtro fil = new Filtro();

            ObjSession obj_Session = new ObjSession();
            obj_Session = (ObjSession)Session["Empleado"];
            // The session's cdgimnasio is set as the select parameter before binding, so the list
            // is limited to that value.
            sds_Clientes.SelectParameters["cdgimnasio"].DefaultValue = obj_Session.cdgimnasio.ToString();
            grv_Clientes.DataBind();
            // Rows holds only the current page, so this is true only when the first page is full.
            // With PageSize 10, ten rows shown offer the filters and nine do not. The filter
            // grid's rows are built from the client grid and its source.
            if (grv_Clientes.Rows.Count >= grv_Clientes.PageSize)
            {
                chk_Filtros.Visible = true;
                grvFiltros.DataSource = fil.llenarGrvFiltro(grv_Clientes, sds_Clientes);
                grvFiltros.DataBind();
            }
        }

        private void cargarGrvPlanes(String Identificacion, int cdgimnasio)
        {
            sds_Planes.SelectParameters["cdgimnasio"].DefaultValue = cdgimnasio.ToString();
            sds_Planes.SelectParameters["Identificacion"].DefaultValue = Identificacion;
            grv_Planes.DataBind();
            // The title shows only when the current page has rows. The identification is
            // HTML-encoded because it comes from the posted button and is written into the label's
            // markup.
            if (grv_Planes.Rows.Count > 0)
                lbl_Planes.Text = "PLANES DEL CLIENTE: " + HttpUtility.HtmlEncode(Identificacion);
            else
                lbl_Planes.Text = "";
        }

        private void cargarGrvTransacciones(String Identificacion, int cdgimnasio)
        {
            sds_Transacciones.SelectParameters["cdgimnasio"].DefaultValue = cdgimnasio.ToString();
            sds_Transacciones.SelectParameters["Identificacion"].DefaultValue = Identificacion;
            grv_Transacciones.DataBind();
            if (grv_Transacciones.Rows.Count > 0)
                lbl_Transacciones.Text = "TRANSACCIONES DEL CLIENTE: " + HttpUtility.HtmlEncode(Identificacion);
            else
                lbl_Transacciones.Text = "";
        }

        private void cargarGrvPasosRegistro(String Usuario, int cdgimnasio)
        {
            sds_PasosRegistro.SelectParameters["cdgimnasio"].DefaultValue = cdgimnasio.ToString();
            sds_PasosRegistro.SelectParameters["Usuario"].DefaultValue = Usuario;
            grv_PasosRegistro.DataBind();
            if (grv_PasosRegistro.Rows.Count > 0)
                lbl_PasosRegistro.Text = "PASOS DE REGISTRO DEL CLIENTE: " + HttpUtility.HtmlEncode(Usuario);
            else
                lbl_PasosRegistro.Text = "";
        }
    }
}
