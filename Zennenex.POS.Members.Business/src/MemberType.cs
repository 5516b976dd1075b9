namespace Zennenex.POS.Members
{
    /// <summary>
    /// Member.MemberTypeId: the kind of member; the console files its customers as Client.
    /// </summary>
    public enum MemberType
    {
        Client = 1
    }
}
