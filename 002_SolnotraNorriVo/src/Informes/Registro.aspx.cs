/*
 * Lets the user pick a report from ddl_Informe, optionally limit it to a date range, and prepares
 * chart data for it. generarInforme gets the data from GoogleChartsClass.cargarDatos and keeps it
 * in Session["Registro.matrizDataTable"]. Client script then calls the informeAsync page method,
 * which reads that same entry and converts it for the chart, so a postback that runs
 * generarInforme must come first. Two checkboxes are kept opposite to each other and decide
 * whether the date fields and filter button are shown.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;
using Solnotra.NorriVo.AppCode;
using System.Net.Mail;
using System.Web.Services;


namespace Solnotra.NorriVo.Informes
{
    public class Registro : System.Web.UI.Page
    {
        protected Label lblMensaje;
        protected DropDownList ddl_Informe;
        protected System.Web.UI.WebControls.CheckBox chk_MostrarTodos;
        protected System.Web.UI.WebControls.CheckBox chk_FiltrarPorFechas;
        protected HtmlGenericControl divFechaDesde;
        protected TextBox txtFechaDesde;
        protected HtmlGenericControl divFechaHasta;
        protected TextBox txtFechaHasta;
        protected HtmlGenericControl btonFiltro;
        protected Button btnConSultar;
        protected DropDownList ddl_TipoInforme;
        protected DropDownList ddl_Leyenda;
        protected DropDownList ddl_Tamano;
        protected System.Web.UI.WebControls.CheckBox chk3D;

        #region Carga

        /// <summary>
        /// The theme has to be set in PreInit; ASP.NET throws if Page.Theme is assigned later in
        /// the lifecycle.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession Empleado = new ObjSession();
            Theme = Empleado.Seleccionar_Tema();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                this.lblMensaje.Text = string.Empty;
                // On the first request the date controls follow the initial state of
                // chk_FiltrarPorFechas; after that the two checkbox handlers keep them in step.
                if (!IsPostBack)
                {
                    divFechaDesde.Visible = chk_FiltrarPorFechas.Checked;
                    divFechaHasta.Visible = chk_FiltrarPorFechas.Checked;
                    btonFiltro.Visible = chk_FiltrarPorFechas.Checked;
                }
            }
            catch (Exception exp)
            {
                Funciones funciones = new Funciones();
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(exp.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        #endregion       
        /// <summary>
        /// Checking the date filter unchecks chk_MostrarTodos and shows the date fields and filter
        /// button; unchecking it does the reverse.
        /// </summary>
        protected void chk_FiltrarPorFechas_CheckedChanged(object sender, EventArgs e)
        {
            divFechaDesde.Visible = chk_FiltrarPorFechas.Checked;
            divFechaHasta.Visible = chk_FiltrarPorFechas.Checked;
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

        protected void ddl_Informe_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is skipped here, and generarInforme also skips the value "0", so a
                // placeholder entry at either position produces no report.
                if (ddl_Informe.SelectedIndex != 0)
                    generarInforme();

            }
            catch (Exception exp)
            {
                Funciones funciones = new Funciones();
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(exp.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }

        protected void btnConSultar_Click(object sender, EventArgs e)
        {
            try
            {
                generarInforme();
            }
            catch (Exception exp)
            {
                Funciones funciones = new Funciones();
                this.lblMensaje.Text = funciones.Mostrar_Mensaje(exp.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }

        /// <summary>
        /// Focus is set before throwing so that, once the caller shows the message in lblMensaje,
        /// the cursor lands on the empty box.
        /// </summary>
        private void validar()
        {
            if (txtFechaDesde.Text == string.Empty)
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

        private void generarInforme()
        {
            if (ddl_Informe.SelectedValue != "0")
            {

                ObjSession Objempleado = new ObjSession();
                Objempleado = (ObjSession)(Session["Empleado"]);

                GoogleChartsClass gcc = new GoogleChartsClass();
                // When showing everything, DateTime.Now is passed for both dates and validar is
                // skipped, so empty date boxes are accepted.
                if (chk_MostrarTodos.Checked)
                    Session["Registro.matrizDataTable"] = gcc.cargarDatos(ddl_Informe.SelectedValue, 0, Objempleado.cdgimnasio, DateTime.Now, DateTime.Now, "");
                else
                {
                    validar();
                    // Parsed with the current culture; text that doesn't match throws
                    // FormatException, which the calling handler shows in lblMensaje.
                    DateTime fechaIni = Convert.ToDateTime(txtFechaDesde.Text);
                    DateTime fechaFin = Convert.ToDateTime(txtFechaHasta.Text);
                    Session["Registro.matrizDataTable"] = gcc.cargarDatos(ddl_Informe.SelectedValue, 0, Objempleado.cdgimnasio, fechaIni, fechaFin, "");
                }
            }
        }

        /// <summary>
        /// EnableSession = true lets this static method read the session. The stored value must be
        /// a string[,]; a missing entry is passed on as null, and any other type throws
        /// InvalidCastException.
        /// </summary>
        [System.Web.Services.WebMethod(EnableSession = true)]
        public static object[] informeAsync() 
        {
            GoogleChartsClass gcc = new GoogleChartsClass();
            object[] arreglo = gcc.devolverJsonAConvertir((string[,])HttpContext.Current.Session["Registro.matrizDataTable"]);   
            return arreglo;
        }
    }
}
