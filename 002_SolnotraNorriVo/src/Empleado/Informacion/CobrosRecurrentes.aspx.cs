/*
 * Shows a gym's recurring charges in a grid for the employee in session, with an optional grid of
 * filters. On the first request the data source's gym parameter is filled from the "Empleado"
 * session and the grid is bound. If that bind fills a whole page, the filter checkbox and its
 * default filter rows are shown. The filter button and the paging handler both re-run the filter
 * against the data source and rebind, while unchecking the filters reloads the unfiltered list.
 * Each event handler catches its own exceptions and shows them in the message label.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class CobrosRecurrentes : Page
    {
        protected void Page_PreInit(Object sender, EventArgs e)
        {
            // The theme must be set in PreInit; it is skipped if the "Empleado" session has
            // expired, so the session check in Page_Load can redirect.
            global::NorriVo.Core.Session.ObjSession objSessiontheme = new global::NorriVo.Core.Session.ObjSession();
            // The cast gives null when the session key is missing, and the new instance created
            // above is replaced either way.
            objSessiontheme = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            if (objSessiontheme != null)
                this.Theme = objSessiontheme.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                // Processing stops here when ValidarSiHaySesion reports no session, so nothing
                // below reads a missing session object.
                if (!RegistrarSesion.ValidarSiHaySesion()) return;
                global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
                objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
                //Asocia el boton a buscar al enter en el panel de Busqueda
                this.Form.DefaultButton = this.btn_Filtrar.UniqueID;

                // The label is cleared on every request so an earlier error doesn't persist;
                // handlers that run after Page_Load can still set it.
                lblMensaje.Text = "";

                // Only the first request binds here; on postbacks the grid is rebound by the
                // filter, paging and checkbox handlers.
                if (!IsPostBack)
                    cargarGrvCobrosRecurrentes();
            }
            catch (Exception ex)
            {
                // Mostrar_Mensaje formats the exception text as an error-type message for the
                // label.
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, (int)mensaje.MENSAJE_ERROR);
            }
        }

        protected void chk_Filtros_CheckedChanged(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                div_filtros.Visible = chk_Filtros.Checked;

                // Hiding the filters rebinds the full list for the gym and rebuilds grvFiltros, so
                // any filter applied earlier is dropped.
                if (!chk_Filtros.Checked)
                    cargarGrvCobrosRecurrentes();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, (int)mensaje.MENSAJE_ERROR);
            }
        }

        protected void grv_CobrosRecurrentes_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Funciones f = new Funciones();
            try
            {
                // PageIndex is set to the new page number before the filter re-binds.
                grv_CobrosRecurrentes.PageIndex = e.NewPageIndex;
                // The filter click handler is reused so the new page is drawn with the current
                // filter values rather than the unfiltered query.
                btn_Filtrar_Click(sender, e);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, (int)mensaje.MENSAJE_ERROR);
            }
        }

        protected void grvFiltros_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Funciones f = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                // Runs once per filter row, letting the helper fill that row's option controls;
                // the event args are passed by reference.
                objFiltro.cargarOpcionesFiltros(ref e, grvFiltros);
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, (int)mensaje.MENSAJE_ERROR);
            }
        }

        protected void btn_Filtrar_Click(object sender, EventArgs e)
        {
            Funciones f = new Funciones();
            Filtro objFiltro = new Filtro();
            try
            {
                // The data source returned by filtrarDatos, built from the values in grvFiltros,
                // replaces the field before DataBind, so the grid reads the filtered query.
                sds_CobrosRecurrentes = objFiltro.filtrarDatos(sds_CobrosRecurrentes, grvFiltros);
                grv_CobrosRecurrentes.DataBind();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = f.Mostrar_Mensaje(ex.Message, (int)mensaje.MENSAJE_ERROR);
            }
        }

        //Misceláneos
        private void cargarGrvCobrosRecurrentes()
        {
            Filtro objFiltro = new Filtro();
            global::NorriVo.Core.Session.ObjSession objSesion = new global::NorriVo.Core.Session.ObjSession();
            objSesion = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            // Scopes the query to the session's gym. This method has no catch of its own, so a
            // missing session object throws here and is handled by the caller's catch block.
            this.sds_CobrosRecurrentes.SelectParameters["cdgimnasio"].DefaultValue = objSesion.cdgimnasio.ToString();
            this.grv_CobrosRecurrentes.DataBind();

            //Si el tamaño de la página no es suficiente para mostrar todos los registros, entonces el checkbox debe estar visible.            
            if (grv_CobrosRecurrentes.Rows.Count >= grv_CobrosRecurrentes.PageSize)
            {
                // Rows.Count holds only the rows of the current page, so with a PageSize of 10,
                // exactly 10 rows means there may be more. With fewer rows, the checkbox's
                // visibility is left unchanged here.
                chk_Filtros.Visible = true;

                //Se carga el control con la cantidad de filtros predeterminados
                grvFiltros.DataSource = objFiltro.llenarGrvFiltro(grv_CobrosRecurrentes, sds_CobrosRecurrentes);
                grvFiltros.DataBind();
            }
        }
    }
}
