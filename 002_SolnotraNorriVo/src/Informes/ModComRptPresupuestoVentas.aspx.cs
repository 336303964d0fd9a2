/*
 * Runs a date-range report for the logged-in employee's gimnasio and shows it in a GridView. The
 * query path goes through llenarGrvResultados, which checks the two date boxes, gets a DataSet
 * from InformeBll and stores it in Session["RegistrosResultados"] before binding. The sorting
 * handler reads that same session entry instead of querying again, so sorting only shows data
 * after a successful query in the same session. Errors on the query path are shown by a
 * client-side abrirError script, while the checkbox and sorting handlers write theirs to
 * lblMensaje.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Informes
{
    public class ModComRptPresupuestoVentas : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected TextBox TexBoxFechaIni;
        protected TextBox TexBoxFechaFin;
        protected LinkButton Button2;
        protected HtmlTable tablaAusentismoMasivos;
        protected HtmlTableRow Tr1;
        protected HtmlTableCell Td1;
        protected HtmlTableRow Tr2;
        protected HtmlTableCell Td2;
        protected GridView gridResultado;

        #region Carga y creacion de Objetos

        protected void Page_PreInit(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {

            #region AUTORIZACIÓN USUARIOS
            if (Session["empleado"] == null)//Valida si existe session
            {
            }
            else
            {
                ObjSession Objempleado = new ObjSession();
                Objempleado = (ObjSession)(Session["empleado"]);
            }
            #endregion
        }
        #endregion

        #region Botones

        /// <summary>
        /// llenarGrvResultados catches and reports its own failures, so errors from the query reach
        /// the user through that method rather than through this catch.
        /// </summary>
        protected void btnConsultar_Click(object sender, EventArgs e)
        {
            try
            {

                llenarGrvResultados();

            }
            catch (Exception ex)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + ex.Message + "');", true);
            }

        }
        /// <summary>
        /// Passing false as endResponse avoids the ThreadAbortException that ending the response
        /// would raise; the rest of the page lifecycle still runs before the redirect is sent.
        /// </summary>
        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            Response.Redirect(this.ResolveUrl("~/Empleado/ModComMenu.aspx"), false);
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Limipa los campos de la interfaz de usuario
        /// </summary>
        private void LimpiarCampos()
        {
            // Clearing both boxes means the next query fails validation until new dates are
            // entered.
            TexBoxFechaIni.Text = string.Empty;
            TexBoxFechaFin.Text = string.Empty;
        }

        /// <summary>
        /// Llena el grid de resultados de acuerdo al filtro de la consulta
        /// </summary>
        public void llenarGrvResultados()
        {
            try
            {

                // Empty boxes are rejected before parsing; the thrown message reaches the user as
                // an abrirError popup through this method's own catch.
                if (string.IsNullOrEmpty(TexBoxFechaIni.Text)) throw new Exception("Debe seleccionar la fecha inicial");
                if (string.IsNullOrEmpty(TexBoxFechaFin.Text)) throw new Exception("Debe seleccionar la fecha final");

                DataSet InfConsul = new System.Data.DataSet();
                InformeBll bllInforme = new InformeBll();
                // Convert.ToDateTime parses with the current culture, so text that doesn't match
                // it throws a FormatException, which is reported the same way as the validation
                // messages.
                DateTime fechaIni = Convert.ToDateTime(TexBoxFechaIni.Text);
                DateTime fechaFin = Convert.ToDateTime(TexBoxFechaFin.Text);

                ObjSession Objempleado = (ObjSession)Session["Empleado"];
                InfConsul = bllInforme.InformeModComRptPresupuestoVentas(fechaIni, fechaFin, Objempleado.cdgimnasio);

                // Only a non-empty first table is stored and bound; an empty result leaves the
                // grid and Session["RegistrosResultados"] holding whatever the previous query put
                // there.
                if (InfConsul.Tables[0].Rows.Count > 0)
                {
                    Session["RegistrosResultados"] = InfConsul;
                    gridResultado.DataSource = Session["RegistrosResultados"];
                    gridResultado.DataBind();
                }
                else
                {
                    throw new Exception("No hay datos para mostrar");
                }
            }
            catch (Exception ex)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "Error", "abrirError('Error','" + ex.Message + "');", true);
            }
        }

        #endregion

        #region CheckBox

        //Lista para albergar el codigo de las md seleccionados
        private ArrayList listadoClientesSeleccionados = new ArrayList();

        #region Menu

        /// <summary>
        /// Copies the header checkbox state onto each row's ckSeleccione. gridResultado.Rows holds
        /// only the rows on the current page, so rows on other pages are untouched. If the grid has
        /// never been bound, HeaderRow is null and the resulting exception is shown in lblMensaje.
        /// </summary>
        protected void ckEncabezadoResultados_ClientesSeleccionados(object sender, EventArgs e)
        {
            try
            {
                //Se busca en el grv y si el check de encabezado
                //se activo, entonces todos los registros que 
                //se visualizan a su ves se activaran.Se busca 
                //dentro del Grid
                System.Web.UI.WebControls.CheckBox ckEncabezado = gridResultado.HeaderRow.FindControl("ckEncabezado") as System.Web.UI.WebControls.CheckBox;
                foreach (GridViewRow row in gridResultado.Rows)
                {

                    System.Web.UI.WebControls.CheckBox ckSeleccione = row.FindControl("ckSeleccione") as System.Web.UI.WebControls.CheckBox;
                    if (ckEncabezado.Checked)
                        ckSeleccione.Checked = true;
                    else
                        ckSeleccione.Checked = false;
                }



            }
            catch (Exception ex)
            {

                Funciones funciones = new Funciones();
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }

        }

        #endregion


        #endregion

        #region Metodos de Gridview

        /// <summary>
        /// Re-sorts the stored result without querying again. The session entry may be a DataSet,
        /// whose first table is used, or a DataTable; if neither is there, nothing happens. Binding
        /// a DataTable uses its DefaultView, so the sort set here applies, and it stays on the
        /// session table for later binds.
        /// </summary>
        protected void gridResultados_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                DataTable dtConsultaCli = new DataTable();
                DataSet dsConsultaCli = Session["RegistrosResultados"] as DataSet;
                dtConsultaCli = (dsConsultaCli != null && dsConsultaCli.Tables.Count > 0) ? dsConsultaCli.Tables[0] : Session["RegistrosResultados"] as DataTable;

                if (dtConsultaCli != null)
                {
                    Orden orden = new Orden();
                    // The sort string is the column's SortExpression, a space, then whatever
                    // direction Orden.getSortDirection returns for that column.
                    dtConsultaCli.DefaultView.Sort = e.SortExpression + " " + orden.getSortDirection(e.SortExpression);

                    gridResultado.DataSource = dtConsultaCli;
                    gridResultado.DataBind();
                    // Clears the row selection, because after reordering the old index would point
                    // at a different record.
                    gridResultado.SelectedIndex = -1;

                }
            }
            catch (Exception ex)
            {

                Funciones funciones = new Funciones();
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }

        }

        #endregion


  
    }
}
