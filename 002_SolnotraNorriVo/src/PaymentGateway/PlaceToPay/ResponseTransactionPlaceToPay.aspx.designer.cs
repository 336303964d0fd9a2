public partial class PaymentGateway_PlaceToPay_ResponseTransactionPlaceToPay
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
