public partial class Admin_Default
{
    protected global::System.Web.UI.WebControls.Label lblMensaje;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_Menu;
}
