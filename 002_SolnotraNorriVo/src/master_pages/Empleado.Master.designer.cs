namespace Solnotra.NorriVo.master_pages
{
    public partial class Empleado
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm frm_Empleado;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField idsb;
        protected global::System.Web.UI.WebControls.HiddenField hdEmpresa;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Cabecera;
        protected global::System.Web.UI.WebControls.HyperLink hlnk_URLGimnasio;
        protected global::System.Web.UI.WebControls.Image img_Gimnasio;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl cssmenu;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Inicio;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Cambiar_Sesion;
        protected global::System.Web.UI.WebControls.LinkButton lnk_Cerrar_Sesion;
        protected global::System.Web.UI.WebControls.Label lbl_NombreUsuario;
        protected global::System.Web.UI.WebControls.Label lbl_Sucursal;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl divFooter;
    }
}
