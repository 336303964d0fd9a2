namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class ConfigurarMaestros
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;

        protected global::System.Web.UI.WebControls.HiddenField hdidedit;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestroAnterior;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestro;

        protected global::System.Web.UI.WebControls.DropDownList ddlGrupoMuscular;
    }
}
