namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_PresupuestoVendedor
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;
    }
}
