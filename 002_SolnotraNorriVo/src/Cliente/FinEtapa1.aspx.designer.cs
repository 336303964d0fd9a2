namespace Solnotra.NorriVo.Cliente
{
    public partial class FinEtapa1
    {
        protected global::System.Web.UI.WebControls.LinkButton LinkButton1;
    }
}
