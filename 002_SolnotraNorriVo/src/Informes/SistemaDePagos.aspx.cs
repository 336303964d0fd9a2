/*
 * Drives a payments-report page. On first load it fills the branch list and shows or hides the
 * date inputs. After that, each report or branch choice, or the consult button, builds a string
 * matrix of chart data through GoogleChartsClass.cargarDatos. The matrix is kept in session state
 * under a key of its own, so each session holds its own data. Client script then calls
 * informeAsync, which converts the last stored matrix; if no report has been generated yet, null
 * is passed to the converter.
 */
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using System;
using System.Web;
using System.Web.Services;
namespace Solnotra.NorriVo.Informes
{
    public partial class SistemaDePagos : System.Web.UI.Page
    {
        /// <summary>
        /// The theme has to be set in PreInit because ASP.NET rejects Theme changes after this
        /// stage, so this assignment cannot move to Page_Load.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            ObjSession ObjSession = new ObjSession();
            Theme = ObjSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Cleared on every request because the label keeps its text in view state; without
                // this, an old error would still show after a later successful postback.
                lblMensaje.Text = string.Empty;
                if (!IsPostBack)
                {
                    // If no employee is in session, the cast inside yields null and reading
                    // cdgimnasio throws, which the catch below turns into an error message.
                    cargarSucursales();
                    // Visibility follows the checkbox's markup default on first load; after that,
                    // only the two CheckedChanged handlers change it.
                    divFechaDesde.Visible = chk_FiltrarPorFechas.Checked;
                    divFechaHasta.Visible = chk_FiltrarPorFechas.Checked;
                    btonFiltro.Visible = chk_FiltrarPorFechas.Checked;
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = new Funciones().Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        protected void chk_FiltrarPorFechas_CheckedChanged(object sender, EventArgs e)
        {
            divFechaDesde.Visible = chk_FiltrarPorFechas.Checked;
            divFechaHasta.Visible = chk_FiltrarPorFechas.Checked;
            chk_MostrarTodos.Checked = !chk_FiltrarPorFechas.Checked;
            btonFiltro.Visible = chk_FiltrarPorFechas.Checked;
        }
        /// <summary>
        /// Mirror of the handler above, driven from the other checkbox.
        /// </summary>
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
                // Index 0 is skipped, so changing the branch before a report is chosen does
                // nothing.
                if (ddl_Informe.SelectedIndex != 0) generarInforme();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = new Funciones().Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        protected void ddl_Informe_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (ddl_Informe.SelectedIndex != 0) generarInforme();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = new Funciones().Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        protected void btnConSultar_Click(object sender, EventArgs e)
        {
            try
            {
                // No index check here; generarInforme's own test on the selected value "0" is the
                // only guard.
                generarInforme();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = new Funciones().Mostrar_Mensaje(ex.Message, (int)Empleado.Informacion.mensaje.MENSAJE_ERROR);
            }
        }
        /// <summary>
        /// The first item returned by llenarDDL is relabelled TODAS with value 0, so choosing it
        /// sends branch 0 to cargarDatos.
        /// </summary>
        private void cargarSucursales()
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)Session["Empleado"];
            SucursalesBll obj_Sucursales_Bll = new SucursalesBll();
            ddl_Sucursal = obj_Sucursales_Bll.llenarDDL(ddl_Sucursal, ObjSession.cdgimnasio);
            ddl_Sucursal.Items[0].Text = "TODAS";
            ddl_Sucursal.Items[0].Value = "0";
        }
        /// <summary>
        /// Throws with a user-facing message and moves focus to the empty box; the callers' catch
        /// blocks show the message in lblMensaje. Only emptiness is checked here; text that cannot
        /// be parsed makes Convert.ToDateTime throw a FormatException later.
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
            if(ddl_Informe.SelectedValue != "0")
            {
                ObjSession ObjSession = new ObjSession();
                ObjSession = (ObjSession)Session["Empleado"];
                GoogleChartsClass graficoHelper = new GoogleChartsClass();
                if (chk_MostrarTodos.Checked)
                    matrizDataTable = graficoHelper.cargarDatos(ddl_Informe.SelectedValue, Convert.ToInt32(ddl_Sucursal.SelectedValue), ObjSession.cdgimnasio, DateTime.Now, DateTime.Now, "");
                else
                {
                    validar();
                    // Convert.ToDateTime parses with the server's current culture, so the same
                    // day/month text can be read differently under different cultures.
                    DateTime fechaDesde = Convert.ToDateTime(txtFechaDesde.Text);
                    DateTime fechaHasta = Convert.ToDateTime(txtFechaHasta.Text);
                    matrizDataTable = graficoHelper.cargarDatos(ddl_Informe.SelectedValue, Convert.ToInt32(ddl_Sucursal.SelectedValue), ObjSession.cdgimnasio, fechaDesde, fechaHasta, "");
                }
            }
        }
        /// <summary>
        /// Backed by the session under a page-specific key; with no HTTP context or session the
        /// getter returns null and the setter drops the value.
        /// </summary>
        public static string[,] matrizDataTable
        {
            get
            {
                HttpContext contexto = HttpContext.Current;
                return (contexto == null || contexto.Session == null) ? null : contexto.Session["SistemaDePagos.matrizDataTable"] as string[,];
            }
            set
            {
                HttpContext contexto = HttpContext.Current;
                if (contexto != null && contexto.Session != null) contexto.Session["SistemaDePagos.matrizDataTable"] = value;
            }
        }
        /// <summary>
        /// Page method called from client script; it reads the matrix that the last generarInforme
        /// call stored in this session and returns it in the shape devolverJsonAConvertir builds.
        /// </summary>
        [WebMethod]
        public static Object[] informeAsync()
        {
            GoogleChartsClass graficoHelper = new GoogleChartsClass();
            Object[] json = graficoHelper.devolverJsonAConvertir(matrizDataTable);
            return json;
        }
    }
}
