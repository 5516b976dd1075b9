/*
 * Records a biker's name and status against an order code and an optional local order id.
 */
namespace Zennenex.POS.Entity;

public class OnlineVelraBexBiker
{
    public int BikerId { get; set; }

    public string BikerName { get; set; }

    public string BikerStatus { get; set; }

    public string OrderCode { get; set; }

    public int? OrderId { get; set; }
}
