namespace Zennenex.POS.Business
{
    /// <summary>
    /// DiscountGroup.UsagePeriodType: the period a group's UsageCount counts in, by the ids of
    /// DatePeriodType; OneTime counts in no period.
    /// </summary>
    public enum DiscountGroupPeriodEnumeration
    {
        OneTime = 0,
        Day = 1,
        Week = 2,
        Month = 3,
        Year = 4
    }

    /// <summary>
    /// Ids of the DiscountGroupDiscountTypes rows.
    /// </summary>
    public enum DiscountGroupDiscountTypeEnum
    {
        AllWares = 1
    }
}
