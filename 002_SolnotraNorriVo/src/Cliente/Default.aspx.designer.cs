namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_Default
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divMenu;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl subMenuReservar;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl subMenuDatosPago;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl subMenuReferir;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl subMenuRegalarPlan;
    }
}
