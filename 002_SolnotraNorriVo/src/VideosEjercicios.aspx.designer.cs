public partial class Admin_VideosEjercicios
{
    protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
    protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;
    protected global::System.Web.UI.WebControls.HiddenField hdidedit;
    protected global::System.Web.UI.WebControls.HiddenField hdVideoAnterior;
    protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestroAnterior;
    protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestro;
    protected global::System.Web.UI.WebControls.DropDownList ddlTipoEjercicio;
    protected global::System.Web.UI.WebControls.TextBox txtGimnasioId;
    protected global::System.Web.UI.WebControls.FileUpload file_video;
    protected global::System.Web.UI.WebControls.TextBox label_video;
    protected global::System.Web.UI.WebControls.LinkButton btnGuardarMaestro;
    protected global::System.Web.UI.WebControls.LinkButton btnActualizarMaestro;
}
