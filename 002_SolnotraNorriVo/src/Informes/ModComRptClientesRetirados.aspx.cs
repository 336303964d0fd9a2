/*
 * Serves a report of withdrawn clients over a date range, shown in a sortable grid.
 * btnConsultar_Click runs llenarGrvResultados, which parses the two date boxes, asks InformeBll
 * for the data of the session gym and stores the DataSet in Session["RegistrosResultados"].
 * gridResultados_Sorting later re-reads that session entry, so sorting has data only after a query
 * has succeeded. DireccionOrdenGrid keeps the last sort column and direction in ViewState, so the
 * order can toggle across postbacks. Errors inside the grid handlers are written to lblMensaje
 * through Funciones.Mostrar_Mensaje.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Informes
{
    public partial class ModComRptClientesRetirados : System.Web.UI.Page
    {

        protected void Page_PreInit(object sender, EventArgs e)
        {

        }


        protected void Page_Load(object sender, EventArgs e)
        {
            
            if (Session["empleado"] == null)
            {
                return;
            }
            var sObjSession = new ObjSession();
            sObjSession = (ObjSession)Session["empleado"];
        }

        protected void btnConsultar_Click(object sender, EventArgs e)
        {
            try
            {
                llenarGrvResultados();
            }
            catch (Exception ex)
            {
                // The message is JavaScript-encoded before it goes inside the single-quoted
                // argument of abrirError.
                ClientScript.RegisterStartupScript(GetType(), "mensaje", "abrirError('Error','" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');", true);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            // Passing false lets the request finish normally instead of ending the response at
            // once.
            Response.Redirect(this.ResolveUrl("~/Empleado/ModComMenu.aspx"), false);
        }

        #region CarueAhorro



        private void LimpiarCampos()
        {
            TexBoxFechaIni.Text = string.Empty;
            TexBoxFechaFin.Text = string.Empty;
        }

        public void llenarGrvResultados()
        {
            try
            {

                if (string.IsNullOrEmpty(TexBoxFechaIni.Text))
                    throw new Exception("Debe seleccionar la fecha inicial");
                if (string.IsNullOrEmpty(TexBoxFechaFin.Text))
                    throw new Exception("Debe seleccionar la fecha final");

                DataSet dtsResultado = new DataSet();
                InformeBll informeBLL = new InformeBll();
                // Convert.ToDateTime parses with the current culture; text it cannot parse throws,
                // and that exception's message is what the user sees.
                DateTime fechaIni = Convert.ToDateTime(TexBoxFechaIni.Text);
                DateTime fechaFin = Convert.ToDateTime(TexBoxFechaFin.Text);
                ObjSession obSession = (ObjSession)Session["Empleado"];

                dtsResultado = informeBLL.InformeModComRptClientesRetirados(fechaIni, fechaFin, obSession.cdgimnasio);
                // An empty first table is turned into an exception, so it reaches the same message
                // path as other errors.
                if (dtsResultado.Tables[0].Rows.Count > 0)
                {
                    // Kept in session because later sorting postbacks re-read it instead of
                    // querying again. ModComRptCompromIncumplidos writes the same key, so sorting
                    // reads whichever query last ran in this session.
                    Session["RegistrosResultados"] = dtsResultado;
                    gridResultado.DataSource = Session["RegistrosResultados"];
                    gridResultado.DataBind();
                }
                else
                    throw new Exception("No hay datos para mostrar");
            }
            catch (Exception ex)
            {
                Funciones ofuncion = new Funciones();
                lblMensaje.Text = ofuncion.Mostrar_Mensaje(ex.Message, 2);
            }

        }

        protected void ckEncabezadoResultados_ClientesSeleccionados(object sender, EventArgs e)
        {
            try
            {
                // If the grid has not been bound there is no header row, and the resulting
                // exception ends in the catch below.
                CheckBox ckEncabezado = (CheckBox)gridResultado.HeaderRow.FindControl("ckEncabezado");
                foreach (GridViewRow rowx in gridResultado.Rows)
                {
                    CheckBox ckSeleccionado = (CheckBox)rowx.FindControl("ckSeleccione");
                    if (ckEncabezado.Checked)
                        ckSeleccionado.Checked = true;
                    else
                        ckSeleccionado.Checked = false;
                }
            }
            catch (Exception ex)
            {
                Funciones ofuncion = new Funciones();
                lblMensaje.Text = ofuncion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void gridResultados_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                DataTable dv = new DataTable();
                DataSet dsResultados = Session["RegistrosResultados"] as DataSet;
                // Accepts either a DataSet, whose first table is used, or a plain DataTable stored
                // under the key.
                dv = dsResultados != null && dsResultados.Tables.Count > 0 ? dsResultados.Tables[0] : Session["RegistrosResultados"] as DataTable;

                if (dv != null)
                {
                    dv.DefaultView.Sort = e.SortExpression + " " + DireccionOrdenGrid(e.SortExpression);
                    gridResultado.DataSource = dv.DefaultView;
                    gridResultado.DataBind();
                    // Clears the selection, since row positions change after sorting.
                    gridResultado.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                Funciones ofuncion = new Funciones();
                lblMensaje.Text = ofuncion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        /// <summary>
        /// The first click on a column gives ASC, the next click on the same column gives DESC, and
        /// the one after that gives ASC again. Clicking a different column starts again at ASC.
        /// </summary>
        private string DireccionOrdenGrid(string column)
        {
            string sortDirection = "ASC";
            string sortExpression = ViewState["SortExpression"] as string;
            if (sortExpression != null)
            {
                if (sortExpression == column)
                {
                    string lastDirection = ViewState["SortDirection"] as string;
                    if ((lastDirection != null) && (lastDirection == "ASC"))
                    {
                        sortDirection = "DESC";
                    }
                }
            }
            ViewState["SortDirection"] = sortDirection;
            ViewState["SortExpression"] = column;
            return sortDirection;
        }

        private ArrayList listadoClientesSeleccionados = new ArrayList();

        #endregion


    }
}
