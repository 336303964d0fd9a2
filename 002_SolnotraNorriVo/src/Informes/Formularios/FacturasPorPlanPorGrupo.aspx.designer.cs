namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class FacturasPorPlanPorGrupo
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div2;
        protected global::System.Web.UI.WebControls.TextBox txtPlanDesde;
        protected global::System.Web.UI.WebControls.CheckBox chkSoloNuevos;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div4;
        protected global::System.Web.UI.WebControls.TextBox txtPlanHasta;
        protected global::System.Web.UI.WebControls.CheckBox chkSoloRenovados;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
    }
}
