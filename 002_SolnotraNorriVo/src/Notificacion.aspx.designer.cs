public partial class Admin_Notificaciones_Notificacion
{
    protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
}
