namespace Solnotra.NorriVo.Medisoft.Maestros
{

    public partial class ConfigurarMaestros1
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdIdMaestro;

        protected global::System.Web.UI.WebControls.HiddenField hdMaestro;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestroAnterior;

        protected global::System.Web.UI.WebControls.TextBox txtDescripcionMaestro;
    }
}
