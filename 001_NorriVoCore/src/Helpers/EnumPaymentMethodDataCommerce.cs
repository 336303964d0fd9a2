namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Payment methods of DataCommerce.PaymentMethodID, the key under which a branch keeps its
    /// gateway credentials (DataCommerceBll.getByGymBranchPaymentMethod). Credit card is 2, the value
    /// the Wompi and PlaceToPay card flows pass as a number.
    /// </summary>
    public enum EnumPaymentMethodDataCommerce
    {
        CreditCard = 2
    }
}
