public partial class Admin_Principal
{
    protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
}
