namespace Solnotra.NorriVo.Empleado.Seguridad
{
    public partial class Empleado_Seguridad_Users
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdSeleccionRadios;
    }
}
