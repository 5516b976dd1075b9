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

namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// How a group master is filled: by hand, or by its stored filter query.
    /// </summary>
    public enum GroupMasterType
    {
        ManualGroup = 1,
        SmartGroup = 2
    }
}
