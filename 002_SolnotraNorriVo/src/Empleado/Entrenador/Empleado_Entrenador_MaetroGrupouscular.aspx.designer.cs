namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_MaetroGrupouscular
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;

        protected global::System.Web.UI.WebControls.HiddenField hdidedit;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestroAnterior;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestro;
    }
}
