/*
 * A region with a name, member and facture-output prices, a description, branch ids and a
 * server-defined flag. The constructor starts all five back-reference collections empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class REGION
{
    public REGION()
    {
        ControlCenterBranchRegions = new HashSet<ControlCenterBranchRegions>();
        MEMBER = new HashSet<MEMBER>();
        MEMBER_ADDRESS = new HashSet<MEMBER_ADDRESS>();
        OnlineOrder = new HashSet<OnlineOrder>();
        OnlineVelrabexAddresses = new HashSet<OnlineVelrabexAddresses>();
    }

    public int REGION_ID { get; set; }

    public string REGION_NAME_VC { get; set; }

    /// <summary>
    /// Nullable ints, so a region can leave either price unset.
    /// </summary>
    public int? REGION_MEMBER_PRICE_IN { get; set; }

    public int? REGION_FACTURE_OUTPUT_PRICE_IN { get; set; }

    public string REGION_DESCRIPTION_VC { get; set; }

    /// <summary>
    /// BRANCH_ID and BranchId are separate nullable ints beside two Branches references; nothing in
    /// this class keeps the ids in step.
    /// </summary>
    public int? BRANCH_ID { get; set; }

    public int? BranchId { get; set; }

    public int? BranchEntityId { get; set; }

    public bool? IsDefinedOnServer { get; set; }

    public virtual Branches Branches { get; set; }

    public virtual Branches Branches1 { get; set; }

    public virtual ICollection<ControlCenterBranchRegions> ControlCenterBranchRegions { get; set; }

    public virtual ICollection<MEMBER> MEMBER { get; set; }

    public virtual ICollection<MEMBER_ADDRESS> MEMBER_ADDRESS { get; set; }

    public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }

    public virtual ICollection<OnlineVelrabexAddresses> OnlineVelrabexAddresses { get; set; }
}
