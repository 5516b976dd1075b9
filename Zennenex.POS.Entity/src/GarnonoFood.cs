namespace Zennenex.POS.Entity;

/// <summary>
/// Links a ware on a menu to a Garnono id, optionally per branch.
/// </summary>
public class GarnonoFood
{
    public int Id { get; set; }

    public int? BranchId { get; set; }

    public int MenuId { get; set; }

    public int WareId { get; set; }

    public int? GarnonoId { get; set; }
    
    // Navigation properties
    public virtual Branches Branches { get; set; }

    public virtual MENU MENU { get; set; }

    public virtual WARE WARE { get; set; }
}
