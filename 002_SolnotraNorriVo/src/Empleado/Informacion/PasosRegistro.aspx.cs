/*
 * Lists rows from sds_PasosRegistro for the cdgimnasio in the session's ObjSession and offers
 * optional filtering through a second grid, grvFiltros. On the first request
 * cargarGrvPasosRegistro sets that query parameter, binds the grid and builds the filter grid when
 * a full page of rows comes back. Later postbacks rebind through btn_Filtrar_Click, which both the
 * filter button and paging use. Each handler catches its own exceptions and writes the message
 * into lblMensaje.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class PasosRegistro : System.Web.UI.Page
    {
        /// <summary>
        /// Runs before controls are created, the stage where Theme may still be set; without an
        /// ObjSession under "Empleado" the page keeps its default theme.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession datosSesion = new ObjSession();
            datosSesion = (ObjSession)Session["Empleado"];
            if (datosSesion != null) Theme = datosSesion.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones funcion = new Funciones();
            try
            {
                // When the session check fails the handler returns before any control is touched,
                // so nothing is bound.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                ObjSession datosSesion = new ObjSession();
                datosSesion = (ObjSession)Session["Empleado"];
                // Pressing Enter anywhere in the form submits through the filter button.
                Form.DefaultButton = btn_Filtrar.UniqueID;
                // Cleared on every request because a Label keeps its text across postbacks in view
                // state, so an earlier error would otherwise stay on screen.
                lblMensaje.Text = "";
                // Only the first request loads the grid; postbacks rebind through the filter or
                // paging handlers.
                if (!IsPostBack) cargarGrvPasosRegistro();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            Funciones funcion = new Funciones();
            try
            {
                div_filtros.Visible = chk_Filtros.Checked;
                // Hiding the filters reloads the grid with only the session parameter applied.
                if (!chk_Filtros.Checked) cargarGrvPasosRegistro();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// The new index is stored first, so the rebind inside btn_Filtrar_Click shows the filtered
        /// data at the requested page.
        /// </summary>
        protected void grv_PasosRegistro_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Funciones funcion = new Funciones();
            try
            {
                grv_PasosRegistro.PageIndex = e.NewPageIndex;
                btn_Filtrar_Click(sender, e);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Called for each row as grvFiltros binds; Filtro fills that row's option controls.
        /// </summary>
        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones function = new Funciones();
            Filtro filter = new Filtro();
            try
            {
                filter.cargarOpcionesFiltros(ref e, grvFiltros);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = function.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Funciones function = new Funciones();
            Filtro filter = new Filtro();
            try
            {
                // The data source returned by Filtro replaces the field before the grid rebinds.
                sds_PasosRegistro = filter.filtrarDatos(sds_PasosRegistro, grvFiltros);
                grv_PasosRegistro.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = function.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Expects an ObjSession under "Empleado"; with none, reading cdgimnasio throws and the
        /// calling handler shows the message.
        /// </summary>
        private void cargarGrvPasosRegistro()
        {
            Filtro filter = new Filtro();
            ObjSession datosSesion = new ObjSession();
            datosSesion = (ObjSession)Session["Empleado"];
            sds_PasosRegistro.SelectParameters["cdgimnasio"].DefaultValue = datosSesion.cdgimnasio.ToString();
            grv_PasosRegistro.DataBind();
            // Rows.Count covers only the current page, so it reaches PageSize only when there are
            // at least that many records: with PageSize 10, ten rows show the filter checkbox and
            // seven leave it hidden.
            if (grv_PasosRegistro.Rows.Count >= grv_PasosRegistro.PageSize)
            {
                chk_Filtros.Visible = true;
                grvFiltros.DataSource = filter.llenarGrvFiltro(grv_PasosRegistro, sds_PasosRegistro);
                grvFiltros.DataBind();
            }
        }
    }
}
