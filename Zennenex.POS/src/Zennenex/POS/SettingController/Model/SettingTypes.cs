namespace Zennenex.POS.SettingController.Model
{
    /// <summary>What queued an automatic SMS group (SMSGROUP_SOURCE_IN).</summary>
    public enum SMSSourceInType
    {
        Manual,
        Delivery,
        MemberCreation,
        FactureReady
    }

    /// <summary>SMS_GROUP_STATUS_IN.</summary>
    public enum SMSStatusType
    {
        Inactive,
        Active
    }

    /// <summary>SMS_DELIVERY_STATUS_IN: a queued message starts as NotSend.</summary>
    public enum SMSDeliveryStatusType
    {
        NotSend
    }

    /// <summary>SMS_SEND_RESULT_IN.</summary>
    public enum SMSSendResultType
    {
        None,
        SpecialCondition
    }

    /// <summary>An invoice's service kind (FACTURE_SERVICE_KIND_IN), by the codes of ServiceType: dine-in (saloon) 0, package 1, delivery 2.</summary>
    public enum ServiceKindType
    {
        Dine = 0,
        Saloon = Dine,
        Package = 1,
        Delivery = 2
    }
}
