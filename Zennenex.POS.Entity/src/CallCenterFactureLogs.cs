/*
 * Records one event on a call center facture for a branch, keyed by facture, event type and branch
 * IDs, each with a matching navigation property.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
public class CallCenterFactureLogs
{
    public int Id { get; set; }
    public int FactureId { get; set; }
    public int EventTypeId { get; set; }
    /// <summary>
    /// This field is not nullable, so a new instance holds DateTime.MinValue until it is set.
    /// </summary>
    public System.DateTime Date { get; set; }
    public int BranchId { get; set; }
    public string Descriptions { get; set; }

    public virtual Branches Branches { get; set; }
    public virtual CallCenterEventTypes CallCenterEventTypes { get; set; }
    public virtual CallCenterFactures CallCenterFactures { get; set; }
}
}
