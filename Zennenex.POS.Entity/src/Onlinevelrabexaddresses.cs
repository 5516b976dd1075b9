/*
 * Maps a member address to its Velrabex address id. It also keeps the region, address text, phone
 * and delivery price, with references to the member, address and region.
 */
namespace Zennenex.POS.Entity;

public class OnlineVelrabexAddresses
{
    public int Id { get; set; }

    public int MemerId { get; set; }

    public int RegionId { get; set; }

    public int MemberAddressId { get; set; }

    public string Address { get; set; }

    public string AddressPhone { get; set; }

    /// <summary>
    /// A whole-number delivery price, unlike the double price in OnlineOrdersVelrabex.
    /// </summary>
    public int DeliveryPrice { get; set; }

    /// <summary>
    /// Non-nullable, so each row holds some Velrabex address id, which is 0 when unset.
    /// </summary>
    public int VelrabexAddressId { get; set; }

    public virtual MEMBER MEMBER { get; set; }

    public virtual MEMBER_ADDRESS MEMBER_ADDRESS { get; set; }

    public virtual REGION REGION { get; set; }
}
