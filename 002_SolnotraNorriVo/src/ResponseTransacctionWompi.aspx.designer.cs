namespace Solnotra.NorriVo
{
    public partial class ResponseTransacctionWompi
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
