/*
 * Lists grv_Tokens for the session's cdgimnasio, with the same optional filter grid driven by
 * Filtro, and a second grid of recurring charges for one identification. On the first request
 * cargarGrvTokens binds the tokens grid and builds the filters when a full page returns. A
 * button's CommandArgument supplies the identification that, together with cdgimnasio,
 * parameterizes sds_CobrosRecurrentes before grv_CobrosRecurrentes binds. Paging reuses
 * btn_Filtrar_Click so the current filters stay applied, and each handler reports exceptions in
 * lblMensaje.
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
    public partial class Empleado_Tokens : System.Web.UI.Page
    {
        /// <summary>
        /// Theme can only be assigned this early in the lifecycle; with no ObjSession under
        /// "Empleado" the default theme stays.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession datosSesion = new ObjSession();
            datosSesion = (ObjSession)Session["Empleado"];
            if (datosSesion != null) Theme = datosSesion.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A failed session check ends the handler before the label is cleared or any grid
                // is bound.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                // Reset each request since the Label's text otherwise persists through view state.
                lblMensaje.Text = "";

                ObjSession datosSesion = new ObjSession();
                datosSesion = (ObjSession)Session["Empleado"];
                // Enter in the form triggers the filter button.
                Form.DefaultButton = btn_Filtrar.UniqueID;
                // Only the first request binds the tokens grid; later ones rebind through
                // filtering or paging.
                if (!IsPostBack) cargarGrvTokens();
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                div_filtros.Visible = chk_Filtros.Checked;
                // Clearing the checkbox reloads the grid with only the cdgimnasio parameter.
                if (!chk_Filtros.Checked) cargarGrvTokens();
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Shared by the charge buttons; sender is cast to Button, so the handler must be attached
        /// to a Button.
        /// </summary>
        protected void btn_Cobros_Click(object sender, EventArgs e)
        {
            try
            {
                Button btn = new Button();
                btn = (Button)sender;
                // The clicked button's CommandArgument carries the identification used to select
                // its recurring charges.
                string Identificacion = btn.CommandArgument;
                ObjSession datosSesion = new ObjSession();
                datosSesion = (ObjSession)Session["Empleado"];
                llenarGridCobros(Identificacion, datosSesion.cdgimnasio);
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_Tokens_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // Set before filtering so the rebind shows the chosen page of filtered rows.
                grv_Tokens.PageIndex = e.NewPageIndex;
                btn_Filtrar_Click(sender, e);
            }
            catch (Exception ex)
            {
                Funciones funcion = new Funciones();
                lblMensaje.Text = funcion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones function = new Funciones();
            Filtro filter = new Filtro();
            try
            {
                // Runs per row of grvFiltros during binding, letting Filtro fill that row's
                // options.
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
                // The grid then rebinds from sds_Tokens itself; the value filtrarDatos returns is
                // not used here.
                filter.filtrarDatos(sds_Tokens, grvFiltros);
                grv_Tokens.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = function.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// Requires an ObjSession under "Empleado"; without one, reading cdgimnasio throws and the
        /// caller shows the message.
        /// </summary>
        private void cargarGrvTokens()
        {
            Filtro filter = new Filtro();
            ObjSession datosSesion = new ObjSession();
            datosSesion = (ObjSession)Session["Empleado"];
            sds_Tokens.SelectParameters["cdgimnasio"].DefaultValue = datosSesion.cdgimnasio.ToString();
            grv_Tokens.DataBind();
            // Only the rows of the current page are counted, so the filters appear once a full
            // page exists: PageSize 10 with ten rows shows the checkbox, with six rows it stays
            // hidden.
            if (grv_Tokens.Rows.Count >= grv_Tokens.PageSize)
            {
                chk_Filtros.Visible = true;
                grvFiltros.DataSource = filter.llenarGrvFiltro(grv_Tokens, sds_Tokens);
                grvFiltros.DataBind();
            }
        }

        /// <summary>
        /// Both select parameters are set before binding, so the recurring charges grid shows only
        /// rows for this identification within the given cdgimnasio.
        /// </summary>
        private void llenarGridCobros(string Identificacion, int cdgimnasio)
        {
            sds_CobrosRecurrentes.SelectParameters["cdgimnasio"].DefaultValue = cdgimnasio.ToString();
            sds_CobrosRecurrentes.SelectParameters["Identificacion"].DefaultValue = Identificacion.ToString();
            grv_CobrosRecurrentes.DataBind();
        }
    }
}
