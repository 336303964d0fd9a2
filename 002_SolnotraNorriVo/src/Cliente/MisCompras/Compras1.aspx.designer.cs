namespace Solnotra.NorriVo.Cliente.MisCompras
{
    public partial class Cliente_MisCompras_Compras1
    {
        protected global::System.Web.UI.WebControls.Panel contenedorBreadCrumbs;

        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl contenedorPrincipal;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divscript;
    }
}
