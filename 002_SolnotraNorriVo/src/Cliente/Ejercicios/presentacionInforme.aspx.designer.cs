namespace Solnotra.NorriVo.Cliente.Ejercicios
{
    public partial class presentacionInforme
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Microsoft.Reporting.WebForms.ReportViewer rpvMostrarReporte;
    }
}
