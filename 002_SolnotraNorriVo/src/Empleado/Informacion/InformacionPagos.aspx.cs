/*
 * Shows a paged grid of payment records for the gym code held in the employee's session, with an
 * optional filter panel. PreInit applies the session's theme, and the first Page_Load binds the
 * grid through cargarGrvInfoPagos, which sets the data source's gym parameter and builds the
 * filter grid when warranted. Filtering and paging both go through btn_Filtrar_Click, which
 * applies the filter grid to the data source and rebinds. Each handler reports exceptions in
 * lblMensaje.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Solnotra.NorriVo.AppCode;

using NorriVo.Core.Session;
using System.Net.Http;
using System.Net.Http.Headers;

using System.Net.Mail;

using System.Net.NetworkInformation;
using System.Linq;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class InformacionPagos : System.Web.UI.Page
    {
        protected void grvInfoPagos_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            grvInfoPagos.PageIndex = e.NewPageIndex;
            // Paging reruns the filter handler, so the new page comes from the filtered data
            // source rather than a plain rebind.
            btn_Filtrar_Click( sender, e );
        }

        protected void Page_PreInit(Object sender, EventArgs e)
        {

            Funciones fc = new Funciones();

            try
            { 

                ObjSession objsession = new ObjSession();
                objsession = (ObjSession)Session["Empleado"];

                // The theme is set in PreInit because ASP.NET does not accept a Theme change after
                // this stage.
                Theme = objsession.Seleccionar_Tema();

            }
            catch (Exception ex)
            {
                lblMensaje.Text = fc.Mostrar_Mensaje(ex.Message, 2);
            }

        }
        protected void Page_Load(object sender, EventArgs e)
        {
            ObjSession objsession = new ObjSession();
            Funciones fc = new Funciones();
            try
            { 
                // If ValidarSiHaySesion reports no session, the handler stops here without loading
                // data.
                if ( !RegistrarSesion.ValidarSiHaySesion() ) { return; }
                lblMensaje.Text = ""; 

                objsession = (ObjSession)Session["Empleado"];

                // Pressing Enter in the form submits the filter button.
                Form.DefaultButton = btn_Filtrar.UniqueID;

                // Only the first request binds here; postbacks rebind through the event handlers.
                if (!IsPostBack) {
                    cargarGrvInfoPagos();                     
                }

            }
            catch (Exception ex)
            {
                lblMensaje.Text = fc.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            Funciones fc = new Funciones();
            try
            { 
                div_filtros.Visible = chk_Filtros.Checked;
                // Unchecking the box hides the panel and reloads the grid through
                // cargarGrvInfoPagos.
                if (!chk_Filtros.Checked)
                    cargarGrvInfoPagos();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = fc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            Funciones fc = new Funciones();
            Filtro fltr = new Filtro();
            try
            {
                fltr.cargarOpcionesFiltros(ref e, grvFiltros);

            }
            catch (Exception ex)
            {
                lblMensaje.Text = fc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Funciones fc = new Funciones();
            Filtro fltr = new Filtro();
            try
            {
                // filtrarDatos gets the data source and filter grid, and its returned data source
                // replaces sds_InfoPagos before the rebind.
                sds_InfoPagos = fltr.filtrarDatos(sds_InfoPagos, grvFiltros);
                grvInfoPagos.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = fc.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        public void cargarGrvInfoPagos()
        {
            ObjSession objsession = new ObjSession();
            Funciones fc = new Funciones();
            Filtro fltr = new Filtro();

            objsession = (ObjSession)Session["Empleado"];

            // The session's cdgimnasio becomes the default of the cdgimnasio select parameter
            // before binding.
            sds_InfoPagos.SelectParameters["cdgimnasio"].DefaultValue = objsession.cdgimnasio.ToString();
            grvInfoPagos.DataBind();
            // Rows.Count counts only the current page's rows, so filters appear only when that
            // page is full: with PageSize 10, 10 rows shows them and 7 rows does not.
            if (!(grvInfoPagos.Rows.Count < grvInfoPagos.PageSize))
            {
                chk_Filtros.Visible = true;
                grvFiltros.DataSource = fltr.llenarGrvFiltro(grvInfoPagos, sds_InfoPagos);
                grvFiltros.DataBind();
            }
        }
    }
}
