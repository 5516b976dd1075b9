/*
 * Describes a kind of account with two required flags and two optional ones. The ACCOUNT rows of
 * that kind are collected in a set that starts empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
public class ACCOUNT_TYPE
{
    public ACCOUNT_TYPE()
    {
        this.ACCOUNT = new HashSet<ACCOUNT>();
    }

    public int ACCOUNT_TYPE_ID { get; set; }
    public string ACCOUNT_TYPE_NAME_VC { get; set; }
    public bool HAS_CHILDREN_BL { get; set; }
    public bool IS_MULTILEVEL_BL { get; set; }
    public Nullable<bool> IS_LOSS_BL { get; set; }
    public Nullable<bool> IS_PROFIT_BL { get; set; }
    
    public virtual ICollection<ACCOUNT> ACCOUNT { get; set; }
}
}
