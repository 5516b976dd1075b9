/*
 * Join row granting one permission to one user group, with its own id beside the two foreign ids.
 */
namespace Zennenex.POS.Entity;

public class PERMISSION_OF_USER_GROUP
{
    public int PERMISSION_ID { get; set; }

    public int USER_GROUP_ID { get; set; }

    public int PERMISSION_OF_USER_GROUP_ID { get; set; }

    public virtual PERMISSION PERMISSION { get; set; }

    public virtual USER_GROUP USER_GROUP { get; set; }
}
