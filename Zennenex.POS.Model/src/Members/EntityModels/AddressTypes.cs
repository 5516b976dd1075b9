namespace Zennenex.POS.Model.Members.EntityModels
{
    /// <summary>
    /// MemberAddress.AddressType: the member's main address (the first one stored), or another one.
    /// </summary>
    public enum AddressTypes : byte
    {
        MainAddress = 0,
        AnotherAddress = 1
    }
}
