namespace Zennenex.POS.Model.Members.EntityModels
{
    /// <summary>
    /// MemberPhone.PhoneType: the member's main phone, or another one.
    /// </summary>
    public enum PhoneType : byte
    {
        MainPhone = 0,
        AnotherPhone = 1
    }
}
