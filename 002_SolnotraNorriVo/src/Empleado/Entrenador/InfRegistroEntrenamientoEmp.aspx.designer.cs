namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_InfRegistroEntrenamientoEmp
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;

        protected global::System.Web.UI.WebControls.HiddenField hdidedit;
    }
}
