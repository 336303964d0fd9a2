namespace Solnotra.NorriVo.master_pages
{
    public partial class Admin
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmAdmin;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField hdContadorModales;
        protected global::System.Web.UI.WebControls.HiddenField hdEmpresa;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Cerrar_Sesion;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder Breadcrumbs;
        protected global::System.Web.UI.WebControls.Image imgLogoEmpresa;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
    }
}
