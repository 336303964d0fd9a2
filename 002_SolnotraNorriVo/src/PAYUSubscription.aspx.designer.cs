public partial class PaymentGateway_PAYU_PAYUSubscription
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form;

    protected global::System.Web.UI.WebControls.TextBox txtNameCard;

    protected global::System.Web.UI.WebControls.TextBox txtIDCard;
}
