namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The kinds of accounting-account setting (gim_ConfigCuentasContables.cuecont_intTipo) that
    /// the accounting interface looks up with AccountingAccountBLL.GetTipoAndPlan. The numbers are
    /// the ones the account setup page saves: 1, 2 and 3 are kept per plan (2 also carries a
    /// counterpart account), 4 per additional charge, 5 per payment method, 6 per payment method
    /// with a commission percentage and counterpart account, and 7 holds the VAT ranges (not looked up here).
    /// </summary>
    public enum PaymentFormAccountsType
    {
        Sell_Account = 1,
        StockKeepingUnitAccount = 2,
        Plan_Subtraction = 3,
        ProductDetailAccount = 4,
        EntityAccount = 5,
        PaymentFormAssociatedTax = 6
    }
}
