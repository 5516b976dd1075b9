namespace PPCServerAndroid
{
    /// <summary>
    /// Where a handheld's order comes from (FACTURE.SOURCE_TYPE_ID). 3 (central) and 5 (online) are
    /// taken by other parts; the digital-menu values are assumed.
    /// </summary>
    public enum FactureSourceType
    {
        DigitalMenu = 6,
        ExternalDigitalMenu = 7
    }
}
