namespace Solnotra.NorriVo.Empleado.Seguridad
{
    public partial class Profiles
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdSeleccionRadios;
    }
}
