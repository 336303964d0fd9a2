/*
 * Shows a client's training log as a local ReportViewer report. On first load, with a valid
 * session, generarReporte filters the gym's records by the query parameters and binds them to the
 * report before it renders.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using System.Web.Services;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_presentacionInforme : System.Web.UI.Page
    {

        #region "Eventos Pagina"
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                //acceder por get y parametro
                generarReporte(); 
            }
        }

        #endregion

        #region "Metodos"

        /// <summary>
        /// All five query parameters must be present: a missing one makes GetValues return null and
        /// the indexing throw, which this page does not catch. The source name dsRegistroEntre has
        /// to match the dataset name in the rdlc file, and old sources are cleared first so only
        /// this list is bound.
        /// </summary>
        private void generarReporte()
        {
            
            ObjSession objsession = (ObjSession)Session["Empleado"];
            if (objsession == null) return;

            var cdGimnesio = objsession.cdgimnasio;
            var cedula = Request.QueryString.GetValues("cedula")[0];
            string plan = Request.QueryString.GetValues("plan")[0];
            string fechaDesde = Request.QueryString.GetValues("fechaDesde")[0];
            string fechaHasta = Request.QueryString.GetValues("fechaHasta")[0];
            string ejercicio = Request.QueryString.GetValues("ejercicio")[0];
            
            var objRegistroEntrenamientoBll = new RegistroEntrenamientoBll();
            rpvMostrarReporte.LocalReport.ReportPath = Server.MapPath("~/Informes/Reportes/rptRegistroEntrenamiento.rdlc");
            rpvMostrarReporte.LocalReport.DataSources.Clear();
            
            Microsoft.Reporting.WebForms.ReportDataSource dsListaRegEntrenamiento =
                new Microsoft.Reporting.WebForms.ReportDataSource("dsRegistroEntre",
                    objRegistroEntrenamientoBll.ListaRegistroByGym(cdGimnesio, cedula, plan, fechaDesde, fechaHasta, ejercicio));
            
            rpvMostrarReporte.LocalReport.DataSources.Add(dsListaRegEntrenamiento);
            rpvMostrarReporte.LocalReport.Refresh();
        }

        #endregion
    }
}
