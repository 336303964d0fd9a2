namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class Vencimientos
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div2;
        protected global::System.Web.UI.WebControls.TextBox txtPlanDesde;
        protected global::System.Web.UI.WebControls.CheckBox chkVencidos;
        protected global::System.Web.UI.WebControls.CheckBox chkVencidosPorCliente;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div4;
        protected global::System.Web.UI.WebControls.TextBox txtPlanHasta;
        protected global::System.Web.UI.WebControls.CheckBox chkCortesias;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
    }
}
