namespace Solnotra.NorriVo.Cliente.Principal
{
    public partial class Cliente_Principal_IniciaSessionp
    {
        protected global::System.Web.UI.WebControls.Image imgLogoEmpresa;

        protected global::System.Web.UI.WebControls.Image imgCliente;
    }
}
