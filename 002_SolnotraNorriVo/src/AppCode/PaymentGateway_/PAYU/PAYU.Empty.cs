namespace Solnotra.NorriVo.AppCode.PaymentGateway_.PAYU
{
    public partial class PAYU : IPaymentGateway
    {
    }
}
