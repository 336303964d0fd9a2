public partial class Admin_Empleados
{
    protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

    protected global::System.Web.UI.WebControls.HiddenField hdLogoBase64;

    protected global::System.Web.UI.WebControls.HiddenField hdcdgimnasio;

    protected global::System.Web.UI.WebControls.HiddenField hdlogoanterior;

    protected global::System.Web.UI.WebControls.Label lblMensaje;
}
