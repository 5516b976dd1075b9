/*
 * Names a kind of call center event and collects the facture log entries of that kind, starting
 * with an empty set.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
public class CallCenterEventTypes
{
    public CallCenterEventTypes()
    {
        this.CallCenterFactureLogs = new HashSet<CallCenterFactureLogs>();
    }

    public int Id { get; set; }
    public string Name { get; set; }

    public virtual ICollection<CallCenterFactureLogs> CallCenterFactureLogs { get; set; }
}
}
