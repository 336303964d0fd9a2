/*
 * Shows the logged-in member's training-record report in a ReportViewer. Without a Cliente
 * session, Page_Load sends the browser to the login page with cdGimnasio. Otherwise generarReporte
 * fills the rdlc report on the first load only, taking gym and identification from the session and
 * the filters from the query string.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Microsoft.Reporting.WebForms;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.Ejercicios
{
    public partial class presentacionInforme : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["Cliente"] == null)
            {
                // Passing false lets the request finish without ending the thread.
                Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["cdGimnasio"]), false);
            }
            else if (!IsPostBack)
            {
                this.generarReporte();
            }
        }

        private void generarReporte()
        {
            ObjSession objSession = (ObjSession)Session["Cliente"];
            string cdGimnasio = objSession.cdgimnasio.ToString();
            string cedula = objSession.IdentificacionUsuario;
            // GetValues(...)[0] takes the first value when a key repeats; a missing key makes
            // GetValues return null, and the indexing then throws.
            string plan = Request.QueryString.GetValues("plan")[0];
            string fechaDesde = Request.QueryString.GetValues("fechaDesde")[0];
            string fechaHasta = Request.QueryString.GetValues("fechaHasta")[0];
            string ejercicio = Request.QueryString.GetValues("ejercicio")[0];

            RegistroEntrenamientoBll registroBLL = new RegistroEntrenamientoBll();
            rpvMostrarReporte.LocalReport.ReportPath = Server.MapPath("~/Informes/Reportes/rptRegistroEntrenamiento.rdlc");

            // The data source name must match the dataset name inside the rdlc file.
            rpvMostrarReporte.LocalReport.DataSources.Clear();
            ReportDataSource equipoReporte = new ReportDataSource("dsRegistroEntre", registroBLL.ListaRegistroByGym(Int32.Parse(cdGimnasio), cedula, plan, fechaDesde, fechaHasta, ejercicio));
            rpvMostrarReporte.LocalReport.DataSources.Add(equipoReporte);

            rpvMostrarReporte.LocalReport.Refresh();
        }
    }
}
