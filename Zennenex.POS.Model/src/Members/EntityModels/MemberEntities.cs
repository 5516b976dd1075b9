/*
 * Groups small shapes for member data: address and phone entries, a member's address list, its
 * default contact set, summary rows, and summary-board rows for favorite wares and recent orders.
 * All are property bags with no behavior. MemberEntitiesInfo adds address and phone sequences to
 * the lookup fields of MemberEntitiesBase.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Members.EntityModels
{
    public class MemberEntities
    {
        public int MemberId { get; set; }
        public int Id { get; set; }
        public int? RegionId { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// An int, not a bool, so a value other than 0 or 1 can be stored.
        /// </summary>
        public int IsAddress { get; set; }
        public byte? ValueType { get; set; }
        public string RegionName { get; set; }
    }
    public class AddressesOfMember
    {
        public string Addresses { get; set; }
        public int? AddressRegionId { get; set; }
    }
    /// <summary>
    /// Inherits the menu, region, title, introduction and discount-group fields, plus the single
    /// phone and address strings, and adds full sequences of addresses and phones.
    /// </summary>
    public class MemberEntitiesInfo : MemberEntitiesBase
    {
        public IEnumerable<MemberAddress> Addresses { get; set; }
        public IEnumerable<MemberPhone> Phones { get; set; }
    }

    /// <summary>
    /// Holds one main address with its region name, and one main tell and one main mobile entry,
    /// any of which may be null.
    /// </summary>
    public class MemberDefaultAddressAndPhones
    {
        public MemberAddress MainAddress { get; set; }
        public string RegionName { get; set; }
        public MemberPhone MainTell { get; set; }
        public MemberPhone MainMobile { get; set; }
    }
    public class MemberInfo
    {
        public int Id { get; set; }
        public string MemberName { get; set; }
        public string RegionName { get; set; }
        public string MemberMobile { get; set; }
        public string MemberTell { get; set; }
    }

    public class MemberSummeryWithStatus
    {
        public int MemberId { get; set; }
        public bool IsActive { get; set; }
    }
    public class MemberSummaryBoardFavoriteWares
    {
        public string WareName { get; set; }
        public double? Quantity { get; set; }
    }
    public class MemberSummaryBoardLastOrderItem
    {
        public int FactureId { get; set; }
        public DateTime? Date { get; set; }
        public string WareName { get; set; }
        public double? Quantity { get; set; }
        public string CashierName { get; set; }
        /// <summary>
        /// A non-nullable int, while Quantity on the same row is nullable.
        /// </summary>
        public int TotalPrice { get; set; }
    }
}
