public partial class Admin_IniciaSesion
{
    protected global::System.Web.UI.WebControls.Button btnIniciar;
    protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
    protected global::System.Web.UI.WebControls.TextBox txtNombre;
    protected global::System.Web.UI.WebControls.TextBox txtPassword;
    protected global::System.Web.UI.WebControls.Button btRegresar;
}
