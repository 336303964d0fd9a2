namespace Solnotra.NorriVo.master_pages
{
    public partial class Empleado_GymSoft2
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmPrincipal;
        protected global::System.Web.UI.WebControls.HiddenField hdEmpresa;
        protected global::System.Web.UI.WebControls.Image imgLogoEmpresa;
        protected global::System.Web.UI.WebControls.Label lblSede;
        protected global::System.Web.UI.WebControls.HyperLink lnkNombreUsuario;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Breadcrumbs;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected global::System.Web.UI.WebControls.Label lblUsuario;
        protected global::System.Web.UI.WebControls.Label lblVersion;
    }
}
