/*
 * Names a kind of bank POS and collects the BANK_POS rows of that kind in a set that starts empty.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
public class BankPosTypes
{
    public BankPosTypes()
    {
        this.BANK_POS = new HashSet<BANK_POS>();
    }

    public int Id { get; set; }
    public string Name { get; set; }

    public virtual ICollection<BANK_POS> BANK_POS { get; set; }
}
}
