namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class MaestroEjercicios
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
        protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;
        protected global::System.Web.UI.WebControls.HiddenField hdidedit;
        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestroAnterior;
        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestro;
        protected global::System.Web.UI.WebControls.TextBox txtUbicacion;
        protected global::System.Web.UI.WebControls.TextBox txtObservacion;
        protected global::System.Web.UI.WebControls.DropDownList ddlTipoEjercicio;
        protected global::System.Web.UI.WebControls.DropDownList ddlGrupoMuscular;
    }
}
