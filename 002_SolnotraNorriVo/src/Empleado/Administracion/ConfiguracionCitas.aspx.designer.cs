namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class ConfiguracionCitas
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;

        protected global::System.Web.UI.WebControls.TextBox txt_DiasEntreCitasRiesgo;

        protected global::System.Web.UI.WebControls.TextBox txt_DiasEntreCitasNoRiesgo;

        protected global::System.Web.UI.WebControls.TextBox txt_EntradasSinCita;

        protected global::System.Web.UI.WebControls.TextBox txt_DiasSinCita;
    }
}
