namespace Solnotra.NorriVo.master_pages
{
    public partial class Cliente_Gymsoft
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

        protected global::System.Web.UI.HtmlControls.HtmlForm frmPrincipal;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder Breadcrumbs;

        protected global::System.Web.UI.WebControls.Image imgLogoEmpresa;

        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;

        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
    }
}
