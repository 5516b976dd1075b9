/*
 * Entity mapped to RESERVATION_CONTAINER. Each row gives a quantity of one ware on one menu within
 * a reservation. The Ware navigation is tied to WareId through ForeignKey, and Reservation pairs
 * with ReservationId by EF naming convention.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;

    [Table("RESERVATION_CONTAINER")]
    public class ReservationContainer : ICloneable
    {
        [Key]
        [Column("RESERVATION_CONTAINER_ID")]
        public int Id { get; set; }

        [Column("RESERVATION_ID")]
        public int ReservationId { get; set; }

        [Column("WARE_ID")]
        public int WareId { get; set; }

        [Column("MENU_ID")]
        public int MenuId { get; set; }

        /// <summary>
        /// Stored as a double, so fractional quantities such as 1.5 are allowed.
        /// </summary>
        [Column("WARE_QUANTITY_VC")]
        public double Quantity { get; set; }

        public virtual Reservation Reservation { get; set; }

        [ForeignKey("WareId")] public virtual Ware Ware { get; set; }

        #region Implementation of ICloneable

        /// <summary>
        /// MemberwiseClone makes a shallow copy: scalar columns are duplicated, but the Reservation
        /// and Ware navigation objects are shared with the source. Changing a navigated Ware
        /// through the clone therefore also changes it for the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone() as ReservationContainer;
        }

        #endregion
    }
}
