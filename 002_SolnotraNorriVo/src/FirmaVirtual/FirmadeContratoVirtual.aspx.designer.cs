namespace Solnotra.NorriVo.FirmaVirtual
{
    public partial class FirmadeContratoVirtual
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
