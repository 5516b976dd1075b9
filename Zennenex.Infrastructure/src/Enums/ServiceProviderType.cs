namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// SMS and wifi service providers.
    /// </summary>
    public enum ServiceProviderType
    {
        NotSet,
        SmsNone,
        Gsm,
        AtieSms,
        MagfaSms,
        GhasedakSms,
        RahyabPayamGostarSms,
        RahyabRayanehGostarSms,
        SahandSamanehSms,
        SmartWifi
    }
}
