namespace Solnotra.NorriVo
{
    public partial class ResponseTransactionPlaceToPay
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
