namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Features a licence can hold; the number is the feature code asked of the licence server.
    /// </summary>
    public enum FeatureTypes
    {
        Bank,
        CompanyCard,
        CompnayCart,
        CreditCard,
        CustomerMonitor,
        المثنی_اطلاعات_کالا,
        ترمینال_وب,
        تعداد_کاربر_متصل_ترمینال_وب,
        چندشعبه_ای_شدن,
        حداکثر_تعداد_شعبه
    }
}
