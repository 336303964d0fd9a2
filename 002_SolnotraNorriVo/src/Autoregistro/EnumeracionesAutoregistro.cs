namespace Solnotra.NorriVo.Autoregistro
{
    /// <summary>
    /// How a shop payment is collected (DatosPago.automaticDebit): 1 a single payment, 2 a subscription with
    /// automatic debit of the tokenized card, 3 a debit to the member's account.
    /// </summary>
    public enum ParameterizationAutomaticDebitTypeEnum
    {
        SingleDebit = 1,
        SubscriptionDebit = 2,
        AccountDebit = 3
    }

    /// <summary>Whether the member chose automatic debit on the shop (the automaticDebit value the pages receive).</summary>
    public enum PaymentMethodChoice
    {
        SinDebitoAutomatico = 1,
        ConDebitoAutomatico = 2
    }
}
