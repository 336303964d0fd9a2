/*
 * Prepares data for charted reports. The first load fills the branch list with "TODAS"/0 at the
 * top and hides the date filters. Two checkboxes stay mutually exclusive and decide whether the
 * date inputs are used. A report change, a branch change or the button calls generarInforme, which
 * stores a string matrix from GoogleChartsClass.cargarDatos in Session["matrizDataTable"].
 * informeAsync later reads that matrix and converts it for the client, so a generarInforme
 * postback must come before it. Errors are shown in lblMensaje through Mostrar_Mensaje with code
 * 2.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;

namespace Solnotra.NorriVo.Informes
{
    public partial class Formularios_AltasYBajas : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                lblMensaje.Text = string.Empty;
                if(!IsPostBack)
                {
                    cargarSucursales();
                    // On first load the date inputs and filter button follow the checkbox's
                    // initial state.
                    divFechaDesde.Visible = chk_FiltrarPorFechas.Checked;
                    divFechaHasta.Visible = chk_FiltrarPorFechas.Checked;
                    btonFiltro.Visible = chk_FiltrarPorFechas.Checked;
                }
            }
            catch (Exception ex)
            {
                Funciones obj = new Funciones();
                lblMensaje.Text = obj.Mostrar_Mensaje(ex.Message, 2);
            }
        }        
        protected void chk_FiltrarPorFechas_CheckedChanged(object sender, EventArgs e)
        {
            divFechaDesde.Visible = chk_FiltrarPorFechas.Checked;
            divFechaHasta.Visible = chk_FiltrarPorFechas.Checked;
            // Checking one box clears the other and unchecking sets it, so exactly one of the two
            // is checked after either event.
            chk_MostrarTodos.Checked = !chk_FiltrarPorFechas.Checked;
            btonFiltro.Visible = chk_FiltrarPorFechas.Checked;
        }
        protected void chk_MostrarTodos_CheckedChanged(object sender, EventArgs e)
        {
            divFechaDesde.Visible = !chk_MostrarTodos.Checked;
            divFechaHasta.Visible = !chk_MostrarTodos.Checked;
            chk_FiltrarPorFechas.Checked = !chk_MostrarTodos.Checked;
            btonFiltro.Visible = !chk_MostrarTodos.Checked;
        }
        protected void ddl_Sucursal_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 stands for no report chosen; generarInforme also skips the value "0".
                if (ddl_Informe.SelectedIndex != 0)
                    generarInforme();
            }
            catch (Exception ex)
            {
                Funciones obj = new Funciones();
                lblMensaje.Text = obj.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void ddl_Informe_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ddl_Informe.SelectedIndex != 0)
                    generarInforme();
            }
            catch (Exception ex)
            {
                Funciones obj = new Funciones();
                lblMensaje.Text = obj.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        protected void btnConSultar_Click(object sender, EventArgs e)
        {
            try
            {
                // The button doesn't check the report index; generarInforme's own "0" check covers
                // it.
                generarInforme();
            }
            catch (Exception ex)
            {
                Funciones obj = new Funciones();
                lblMensaje.Text = obj.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        #region METODOS
        private void cargarSucursales()
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)Session["Empleado"];
            SucursalesBll objSucursalesBll = new SucursalesBll();
            ddl_Sucursal = objSucursalesBll.llenarDDL(ddl_Sucursal, session.cdgimnasio);
            // The first item from llenarDDL is turned into "TODAS" with value 0, so llenarDDL must
            // return at least one item.
            ddl_Sucursal.Items[0].Text = "TODAS";
            ddl_Sucursal.Items[0].Value = "0";
        }
        private void validar()
        {
            // Each empty date field gets focus and throws a message that the caller shows in
            // lblMensaje; the first empty field stops the check.
            if(txtFechaDesde.Text == string.Empty)
            {
                txtFechaDesde.Focus();
                throw new Exception("Por favor ingrese la fecha desde");
            }
            if (txtFechaHasta.Text == string.Empty)
            {
                txtFechaHasta.Focus();
                throw new Exception("Por favor ingrese la fecha hasta");
            }
        }
        public static string[,] matrizDataTable;
        private void generarInforme()
        {
            if (ddl_Informe.SelectedValue != "0" )
            {             
                ObjSession session = new ObjSession();
                session = (ObjSession)Session["Empleado"];

                GoogleChartsClass obj = new GoogleChartsClass();
                if (chk_MostrarTodos.Checked)
                    Session["matrizDataTable"] = obj.cargarDatos(ddl_Informe.SelectedValue, Convert.ToInt32(ddl_Sucursal.SelectedValue), session.cdgimnasio,
                        DateTime.Now, DateTime.Now, "");
                else
                {
                    validar();
                    // Parsed with the current culture, so text in another format throws and is
                    // shown as a message.
                    DateTime FechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                    DateTime FechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                    Session["matrizDataTable"] = obj.cargarDatos(ddl_Informe.SelectedValue, Convert.ToInt32(ddl_Sucursal.SelectedValue),
                        session.cdgimnasio, FechaDesde, FechaHasta, "");
                }                
            }
        }
        [WebMethod]
        public static object[] informeAsync()
        {
            GoogleChartsClass obj = new GoogleChartsClass();
            // With no session or no stored matrix, null is passed to devolverJsonAConvertir.
            string[,] matriz = HttpContext.Current.Session == null ? null : HttpContext.Current.Session["matrizDataTable"] as string[,];
            object[] response = obj.devolverJsonAConvertir(matriz);
            return response;
        }
        #endregion
    }
}
