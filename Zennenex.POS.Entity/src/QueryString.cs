/*
 * A query text tied to a group master, with an integer kind in QueryType.
 */
namespace Zennenex.POS.Entity;

public class QueryString
{
    public int Id { get; set; }

    public int GroupMasterId { get; set; }

    public string Value { get; set; }

    public int QueryType { get; set; }

    public virtual GroupMaster GroupMaster { get; set; }
}
