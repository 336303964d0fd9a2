namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_RealizarPlanEntrenamiento
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
    }
}
