namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_presentacionInforme
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::Microsoft.Reporting.WebForms.ReportViewer rpvMostrarReporte;
    }
}
