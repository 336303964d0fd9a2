namespace Solnotra.NorriVo.Cliente.CitaMedica
{
    public partial class Cliente_CitaMedica_MisCitas
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected global::System.Web.UI.WebControls.HiddenField hdCdGimnasio;

        protected global::System.Web.UI.WebControls.HiddenField hdEmpresa;
    }
}
