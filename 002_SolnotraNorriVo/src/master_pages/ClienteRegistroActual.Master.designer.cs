namespace Solnotra.NorriVo.master_pages
{
    public partial class ClienteRegistroActual
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm frmPrincipal;
        protected global::System.Web.UI.WebControls.HiddenField hdContadorModales;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl head_CabeceraSup;
        protected global::System.Web.UI.WebControls.Image img_Logo_CabeceraSup;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_Registro;
        protected global::System.Web.UI.WebControls.LinkButton lnkbtn_Login;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Cabecera;
        protected global::System.Web.UI.WebControls.HyperLink hlnk_URLGimnasio;
        protected global::System.Web.UI.WebControls.Image img_Gimnasio;
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    }
}
