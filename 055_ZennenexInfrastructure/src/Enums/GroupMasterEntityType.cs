namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// What a group master groups. Wares and مشتریان are the other names callers use for Ware and
    /// Member.
    /// </summary>
    public enum GroupMasterEntityType
    {
        Ware,
        Member,
        Wares = Ware,
        مشتریان = Member
    }
}
