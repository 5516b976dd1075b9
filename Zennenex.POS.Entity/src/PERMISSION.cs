/*
 * A named permission with a description, an optional category and a sort order. The constructor
 * starts its user-group links empty, so grants can be added to a new permission.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class PERMISSION
{
    public PERMISSION()
    {
        PERMISSION_OF_USER_GROUP = new HashSet<PERMISSION_OF_USER_GROUP>();
    }

    public int PERMISSION_ID { get; set; }

    public string PERMISSION_DESCRIPTION_VC { get; set; }

    public string PERMISSION_NAME_VC { get; set; }

    public int? PERMISSION_CATEGORY_ID { get; set; }

    public int? PERMISSION_ORDER_IN { get; set; }

    public virtual ICollection<PERMISSION_OF_USER_GROUP> PERMISSION_OF_USER_GROUP { get; set; }
    
    public virtual PermissionCategories PermissionCategories { get; set; }
}
