namespace Solnotra.NorriVo.Informes.Formularios
{
    public partial class ClientesPorfechas
    {
        protected global::System.Web.UI.WebControls.Literal ltrlMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaDesde;
        protected global::System.Web.UI.WebControls.TextBox txtFechaDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div2;
        protected global::System.Web.UI.WebControls.TextBox txtCliDesde;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFechaHasta;
        protected global::System.Web.UI.WebControls.TextBox txtFechaHasta;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div4;
        protected global::System.Web.UI.WebControls.TextBox txtCliHasta;
        protected global::System.Web.UI.WebControls.Button btnConSultar;
    }
}
