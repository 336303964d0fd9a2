namespace Solnotra.NorriVo.Empresa
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Label lblMensaje;
    }
}
