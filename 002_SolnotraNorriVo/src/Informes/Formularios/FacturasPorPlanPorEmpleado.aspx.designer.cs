namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class FacturasPorPlanPorEmpleado
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.WebControls.DropDownList ddlEmpleado;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
    }
}
