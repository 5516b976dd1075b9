/*
 * Links one call center facture line to a DESCRIPTION and records, as an int, the unit price
 * charged for it.
 */
namespace Zennenex.POS.Entity
{
public class CallCenterFactureContainerDescriptions
{
    public int Id { get; set; }
    public int CallCenterFactureContainerId { get; set; }
    public int DescriptionId { get; set; }
    public int UnitPrice { get; set; }

    public virtual CallCenterFactureContainers CallCenterFactureContainers { get; set; }
    public virtual DESCRIPTION DESCRIPTION { get; set; }
}
}
