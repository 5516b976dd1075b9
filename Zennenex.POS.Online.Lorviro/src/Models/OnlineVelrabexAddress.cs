/*
 * Maps one of a member's local addresses to its Velrabex address id, keeping the address text,
 * phone, region and delivery price.
 */
namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineVelrabexAddress
    {
        public int Id { get; set; }
        /// <summary>
        /// Every id here is a non-nullable int, so an unset id reads 0 and each row must be given a
        /// member, a region and a member address.
        /// </summary>
        public int MemerId { get; set; }
        public int RegionId { get; set; }
        public int MemberAddressId { get; set; }
        public string Address { get; set; }
        public string AddressPhone { get; set; }
        public int DeliveryPrice { get; set; }
        public int VelrabexAddressId { get; set; }

        public virtual MEMBER MEMBER { get; set; }
        public virtual MEMBER_ADDRESS MEMBER_ADDRESS { get; set; }
        public virtual REGION REGION { get; set; }
    }
}
