/*
 * Lists cancellation records in a paged grid, fed by a SqlDataSource that is scoped to the
 * cdgimnasio value of the ObjSession stored in Session["Empleado"]. The first request binds the
 * grid without filters. When that first page comes back full, the page also shows a filter grid
 * built by Filtro. Filtering, paging and unchecking the filter box all rebind through the same
 * data source. Each handler catches exceptions and shows them in lblMensaje through
 * Funciones.Mostrar_Mensaje.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;


namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Cancelaciones : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e) { }

        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                // Without a session the handler returns at once, so it neither applies a filter
                // nor binds anything.
                if (!RegistrarSesion.ValidarSiHaySesion())
                    return;
                ClientScript.GetPostBackEventReference(this, string.Empty);
                // A postback whose event-source field holds "btn_Filtrar_Click" runs the filter as
                // if the button had been clicked.
                if (Request.Form[postEventSourceID] == "btn_Filtrar_Click")
                {
                    btn_Filtrar_Click(this, new EventArgs());
                }

                ObjSession perfil = new ObjSession();
                perfil = (ObjSession)Session["Empleado"];
                // Pressing Enter in the form submits through the filter button.
                this.Form.DefaultButton = this.btn_Filtrar.UniqueID;
                this.lblMensaje.Text = "";
                // Only the first request binds the unfiltered list; postbacks rely on the handlers
                // to rebind.
                if (!IsPostBack)
                    cargarGrvCancelaciones();
            }
            catch (Exception ex)
            {
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                div_filtros.Visible = chk_Filtros.Checked;
                // Hiding the filters also drops them by reloading the unfiltered list.
                if (!chk_Filtros.Checked)
                    cargarGrvCancelaciones();
            }
            catch (Exception ex)
            {
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_Cancelaciones_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Funciones funciones = new Funciones();
            try
            {
                this.grv_Cancelaciones.PageIndex = e.NewPageIndex;
                // The new page index is set first, then the current filters are applied again, so
                // paging keeps the filtered result.
                this.btn_Filtrar_Click(sender, e);
            }
            catch (Exception ex)
            {
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones funciones = new Funciones();
            Filtro filtro = new Filtro();
            try
            {
                filtro.cargarOpcionesFiltros(ref e, grvFiltros);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Funciones funciones = new Funciones();
            Filtro filtro = new Filtro();
            try
            {
                // Filtro returns the data source, which is assigned back before binding.
                this.sds_Cancelaciones = filtro.filtrarDatos(this.sds_Cancelaciones, grvFiltros);
                this.grv_Cancelaciones.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        private void cargarGrvCancelaciones()
        {
            Filtro filtro = new Filtro();
            ObjSession perfil = new ObjSession();
            perfil = (ObjSession)Session["Empleado"];
            // Session["Empleado"] must hold an ObjSession.
            sds_Cancelaciones.SelectParameters["cdgimnasio"].DefaultValue = perfil.cdgimnasio.ToString();
            this.grv_Cancelaciones.DataBind();
            // Rows.Count counts only the current page, so with a PageSize of 10, 10 bound rows
            // show the filters and 7 rows do not.
            if (!(this.grv_Cancelaciones.Rows.Count < this.grv_Cancelaciones.PageSize))
            {
                chk_Filtros.Visible = true;
                grvFiltros.DataSource = filtro.llenarGrvFiltro(grv_Cancelaciones, sds_Cancelaciones);
                grvFiltros.DataBind();
            }
        }

    }
}
