namespace IMPP.Client.Business.Account
{
    /// <summary>
    /// Default sits last at 3, so an unset AccountType is RalderiaBean (0), not Default.
    /// </summary>
    public enum AccountType
    {
        RalderiaBean,
        GoldCoin,
        ShoeShapedGold,
        Default
    }

    public enum GeneralFormType
    {
        Account
    }
}
