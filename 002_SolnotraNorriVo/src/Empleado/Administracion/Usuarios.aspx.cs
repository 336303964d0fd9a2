/*
 * Lists the users of the session's gym in a paged grid and lets an employee filter them, open one
 * for editing, or switch one between active and inactive. On the first request the gym id from the
 * "Empleado" session goes into the data source and the grid is bound. When the first page comes
 * back full, a filter checkbox is shown and grvFiltros is filled with options that Filtro builds
 * from the users grid and its data source. Filtering and paging both go through btn_Filtrar_Click,
 * which has Filtro apply the filter grid to sds_Usuarios before rebinding.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public class Empleado_Usuarios : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected ImageButton imgbtn_Agregar;
        protected CheckBox chk_Filtros;
        protected HtmlGenericControl div_filtros;
        protected GridView grvFiltros;
        protected Button btn_Filtrar;
        protected GridView grvUsuarios;
        protected SqlDataSource sds_Usuarios;

        protected void Page_PreInit(object sender, EventArgs e) //Esta función es para ponerle un tema a la página
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)Session["Empleado"];
            if (s != null)
                this.Theme = s.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                if (!RegistrarSesion.ValidarSiHaySesion())  // verifica si la sesión esta activa
                    return;
                lblMensaje.Text = "";
                // Pressing Enter in the form triggers the filter button; DefaultButton takes the
                // control's UniqueID, not its ID.
                Form.DefaultButton = this.btn_Filtrar.UniqueID;

                ObjSession Session_Informacion = new ObjSession();
                Session_Informacion = (ObjSession)Session["Empleado"];
                
                // Only the first request loads the grid and decides whether filters are offered;
                // postbacks keep the grid state.
                if (!IsPostBack)//si no es postback, es decir, la primera vez que carga cargar grvUsuarios
                {
                    cargarGrvUsuarios();
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2); //instancio la clase funciones
            }
        }

        /// <summary>
        /// Shows or hides the filter panel to match the checkbox; unchecking also rebinds through
        /// cargarGrvUsuarios, which sets the gym parameter again.
        /// </summary>
        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                div_filtros.Visible = chk_Filtros.Checked;
                if (!chk_Filtros.Checked)
                    cargarGrvUsuarios();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// The row's CommandArgument is appended as the cdusuario query value; Redirect with false
        /// lets the request finish instead of ending it at once.
        /// </summary>
        protected void btnEditarUsuario_Click(object sender, ImageClickEventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                ImageButton btn = (ImageButton)sender;
                string cdUsuario = btn.CommandArgument;
                Response.Redirect(this.ResolveUrl("UsuarioEdit.aspx?cdusuario=" + cdUsuario), false);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Rows whose sixth cell (index 5) reads exactly "Inactivo" get the button label "ACTIVAR";
        /// other rows keep the label set in the markup. The index depends on the grid's column
        /// order.
        /// </summary>
        protected void grvUsuarios_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    Button btn_Activar = (Button)e.Row.FindControl("btn_Activa_Desactiva");
                    if(e.Row.Cells[5].Text == "Inactivo")
                    {
                        btn_Activar.Text = "ACTIVAR";
                    }
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvUsuarios_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Funciones objFunciones = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                // The new page index is set before reusing the filter handler, so the filters stay
                // applied when paging.
                grvUsuarios.PageIndex = e.NewPageIndex;
                btn_Filtrar_Click(sender, e);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// The button's CommandArgument is the user's identification, trimmed before the lookup.
        /// </summary>
        protected void btn_Activa_Desactiva_Click(object sender, EventArgs e)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                UsuariosBll bllUsuario = new UsuariosBll();
                gim_usuarios _usuario = new gim_usuarios();

                Button btn = (Button)sender;
                string documento = btn.CommandArgument;

                _usuario = bllUsuario.GetUsuarioByIdentificacion(documento.Trim());

                if (_usuario == null)
                    throw new Exception("No existe el usuario para Activar/Inactivar.");

                // Any state other than "Inactivo" becomes "Inactivo", so "Activo" turns into
                // "Inactivo" and "Inactivo" into "Activo".
                if (_usuario.estado == "Inactivo")
                    _usuario.estado = "Activo";
                else
                    _usuario.estado = "Inactivo";
               
                // The replication fields and the modified marker are set together with the new
                // state before the single update call.
                _usuario.bool_modificado_replica = true;
                _usuario.bits_replica = "111111111111111111111111111111";
                _usuario.usu_modificado = 1;

                bllUsuario.UpdateUsuario(_usuario);

                // The message reports the state just saved, and the rebind refreshes the row's
                // status text and button label.
                lblMensaje.Text = objFunciones.Mostrar_Mensaje("El usuario " + _usuario.usu_usuario + " ahora se encuentra " + _usuario.estado, 1);
                grvUsuarios.DataBind();

            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones objFunciones = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                // Each row of the filter grid is passed by reference to Filtro, which fills in
                // that row's filter options.
                objFiltro.cargarOpcionesFiltros(ref e, this.grvFiltros);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Filtro objFiltro = new Filtro();
            Funciones objFunciones = new Funciones();
            try
            {
                // Filtro changes sds_Usuarios based on the filter grid; the following DataBind is
                // what runs the changed query.
                objFiltro.filtrarDatos(sds_Usuarios, grvFiltros);
                grvUsuarios.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Binds the users of the session's gym and then decides whether the filter controls are
        /// needed.
        /// </summary>
        private void cargarGrvUsuarios()
        {
            Funciones objFunciones = new Funciones();
            Filtro objFiltro = new Filtro();

            ObjSession Session_Informacion = new ObjSession();
            Session_Informacion = (ObjSession)Session["Empleado"];

            //cargo el grvUsuarios
            sds_Usuarios.SelectParameters["cdgimnasio"].DefaultValue = Session_Informacion.cdgimnasio.ToString();
            grvUsuarios.DataBind();

            // Rows.Count counts only the rows on the current page, so filters are offered only
            // when the first page is full: with PageSize 10, ten users show the checkbox and nine
            // do not.
            if (grvUsuarios.Rows.Count >= grvUsuarios.PageSize)
            {
                chk_Filtros.Visible = true;
                //cargo el grv_Filtro
                grvFiltros.DataSource = objFiltro.llenarGrvFiltro(grvUsuarios, sds_Usuarios);
                grvFiltros.DataBind();
            }
        }
    }
}
