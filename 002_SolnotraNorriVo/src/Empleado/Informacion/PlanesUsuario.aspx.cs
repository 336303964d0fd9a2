/*
 * Shares the filter-and-page pattern of grv_PlanesUsuario and grvFiltros, driven by Filtro with
 * the session's cdgimnasio as query parameter. On the first request Page_Load does not bind the
 * grid; it redirects to the invoice report page, passing cdgimnasio as id. On postbacks the filter
 * can also be started from client script, through a posted form value that Page_Load checks before
 * it reads the session. cargarGrvPlanesUsuario is reached only when the filters checkbox is
 * cleared.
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
    public partial class PlanesUsuario : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // This instance is replaced by the session object further down.
                ObjSession datosSesion = new ObjSession();
                // When the session check fails, nothing else runs, including the redirect.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                // Requesting a postback reference makes the page render its client postback
                // script, so client code can post back with an event source value.
                ClientScript.GetPostBackEventReference(this, string.Empty);
                // A posted value equal to "btn_Filtrar_Click" runs the filter here, before the
                // session object is read and before the message label is cleared.
                if (Request.Form[postEventSourceID] == "btn_Filtrar_Click")
                {
                    btn_Filtrar_Click(this, new EventArgs());
                }
                datosSesion = (ObjSession)Session["Empleado"];
                Form.DefaultButton = btn_Filtrar.UniqueID;
                // Cleared because the Label's text persists across postbacks in view state.
                lblMensaje.Text = "";
                // On the first request the browser is sent to the invoice report for the session's
                // cdgimnasio; passing false leaves the response unended, so the request finishes
                // without aborting the thread.
                if (!IsPostBack)
                    Response.Redirect(this.ResolveUrl("~/Informes/InformeFacturaModulo.aspx?id=" + datosSesion.cdgimnasio), false);
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            Funciones funcion = new Funciones();
            try
            {
                // Hiding the filter panel also reloads the grid without the filter conditions.
                div_filtros.Visible = chk_Filtros.Checked;
                if (!chk_Filtros.Checked) cargarGrvPlanesUsuario();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_PlanesUsuario_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Funciones funcion = new Funciones();
            try
            {
                // The page index is set before filtering so the rebind lands on the chosen page
                // with the current filters applied.
                grv_PlanesUsuario.PageIndex = e.NewPageIndex;
                btn_Filtrar_Click(sender, e);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones function = new Funciones();
            Filtro filter = new Filtro();
            try
            {
                // Runs per row of grvFiltros as it binds, letting Filtro fill that row's options.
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
                // The data source returned by Filtro replaces the field, and the grid then rebinds
                // from it.
                sds_PlanesUsuario = filter.filtrarDatos(sds_PlanesUsuario, grvFiltros);
                grv_PlanesUsuario.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = function.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Reads cdgimnasio from the session; with no ObjSession stored, this throws and the caller
        /// shows the message.
        /// </summary>
        private void cargarGrvPlanesUsuario()
        {
            Filtro filter = new Filtro();
            ObjSession datosSesion = new ObjSession();
            datosSesion = (ObjSession)Session["Empleado"];
            sds_PlanesUsuario.SelectParameters["cdgimnasio"].DefaultValue = datosSesion.cdgimnasio.ToString();
            grv_PlanesUsuario.DataBind();
            // Only the current page's rows are counted, so the filter checkbox appears once a full
            // page exists: PageSize 10 with ten rows shows it, with four rows it stays hidden.
            if (grv_PlanesUsuario.Rows.Count >= grv_PlanesUsuario.PageSize)
            {
                chk_Filtros.Visible = true;
                grvFiltros.DataSource = filter.llenarGrvFiltro(grv_PlanesUsuario, sds_PlanesUsuario);
                grvFiltros.DataBind();
            }
        }
    }
}
