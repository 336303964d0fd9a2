namespace Solnotra.NorriVo.Medisoft.Anamnesis
{
    public partial class ConfigurarAnamnesis
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.TextBox txtPreguntaSeleccion;

        protected global::System.Web.UI.WebControls.HiddenField hdIdPreguntaSeleccionada;
    }
}
