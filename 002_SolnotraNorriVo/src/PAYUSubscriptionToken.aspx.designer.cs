public partial class PaymentGateway_PAYU_PAYUSubscriptionToken
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form;

    protected global::System.Web.UI.WebControls.TextBox txtNameCard;

    protected global::System.Web.UI.WebControls.TextBox txtIDCard;

    protected global::System.Web.UI.WebControls.TextBox txtNumberCard;

    protected global::System.Web.UI.WebControls.TextBox txtMonth;

    protected global::System.Web.UI.WebControls.TextBox txtYear;
}
