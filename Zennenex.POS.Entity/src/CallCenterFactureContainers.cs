/*
 * Holds one line of a call center facture: the ware, menu, quantity and prices. Its description
 * links are gathered in a set that starts empty.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
public class CallCenterFactureContainers
{
    public CallCenterFactureContainers()
    {
        this.CallCenterFactureContainerDescriptions = new HashSet<CallCenterFactureContainerDescriptions>();
    }

    public int Id { get; set; }
    public int CallCenterFactureId { get; set; }
    public int RowNumber { get; set; }
    public int WareId { get; set; }
    public int MenuId { get; set; }
    /// <summary>
    /// Quantity is a double and UnitPrice is an int, and nothing here multiplies them. For example,
    /// 1.5 × 20000 would give 30000.0 as a double.
    /// </summary>
    public double Quantity { get; set; }
    public int UnitPrice { get; set; }
    public string Descriptions { get; set; }
    public int DescriptionPrice { get; set; }

    public virtual ICollection<CallCenterFactureContainerDescriptions> CallCenterFactureContainerDescriptions { get; set; }
    public virtual CallCenterFactures CallCenterFactures { get; set; }
    public virtual WARE WARE { get; set; }
}
}
