namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class IngresosAdicionales
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div2;
        protected global::System.Web.UI.WebControls.TextBox txtHoraDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div4;
        protected global::System.Web.UI.WebControls.TextBox txtHoraHasta;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
    }
}
