namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class EjerciciosMovil
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;

        protected global::System.Web.UI.WebControls.HiddenField hdidedit;

        protected global::System.Web.UI.WebControls.HiddenField gymHidden;

        protected global::System.Web.UI.WebControls.HiddenField identificationHidden;
    }
}
