namespace Solnotra.NorriVo.Empleado.Entrenador
{
    public partial class Empleado_Entrenador_RealizarEjercicio
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
    }
}
