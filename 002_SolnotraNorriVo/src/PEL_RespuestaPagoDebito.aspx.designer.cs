public partial class PEL_RespuestaPagoDebito
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
