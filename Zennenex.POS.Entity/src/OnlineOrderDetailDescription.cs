/*
 * Links one online order detail line to one DESCRIPTION entry through two nullable ids and their
 * navigation references.
 */
namespace Zennenex.POS.Entity;

public class OnlineOrderDetailDescription
{
    public int Id { get; set; }

    public int? OrderDetailId { get; set; }

    public int? DescriptionId { get; set; }

    public virtual DESCRIPTION DESCRIPTION { get; set; }

    public virtual OnlineOrderDetail OnlineOrderDetail { get; set; }
}
