namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class Empleado_Maestros_Empleados
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdEjercicios;

        protected global::System.Web.UI.WebControls.HiddenField hdidedit;

        protected global::System.Web.UI.WebControls.HiddenField hdLogoBase64;

        protected global::System.Web.UI.WebControls.HiddenField hdLogo2Base64;
    }
}
