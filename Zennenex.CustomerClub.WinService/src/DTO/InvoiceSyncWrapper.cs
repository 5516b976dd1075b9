/*
 * Defines the data shapes for invoice synchronization with the remote club server.
 * InvoiceSyncWrapper is the single body posted to the invoice sync endpoint, grouping invoices
 * with users, accounts and product categories. Each InvoiceSyncDto nests its own detail lines.
 */
using System.Collections.Generic;

namespace Zennenex.CustomerClub.WinService.DTO
{
    /// <summary>
    /// Holds the header fields of InvoiceSyncDto together with the four fields of one
    /// InvoiceDetailSyncDto in a single flat object.
    /// </summary>
    public class InvoiceAndDetailSyncDto
    {
        public int Id { get; set; }
        public int? AccountId { get; set; }
        public int? Discount { get; set; }
        public byte? ServiceTypeId { get; set; }
        public int? UserId { get; set; }
        public System.DateTime? CreatedOn { get; set; }
        public bool? IsPaid { get; set; }
        public bool? IsDeleted { get; set; }
        public string GarconName { get; set; }
        public string OutputName { get; set; }
        public int? TotalPrice { get; set; }


        public int? Price { get; set; }
        public int? ExtraPrice { get; set; }
        /// <summary>
        /// Quantity is fractional, unlike the integer price fields.
        /// </summary>
        public double? Quantity { get; set; }
        public int? ProductId { get; set; }

    }

    public class InvoiceDetailSyncDto
    {
        public int? Price { get; set; }
        public int? ExtraPrice { get; set; }
        public double? Quantity { get; set; }
        public int? ProductId { get; set; }

    }

    public class InvoiceSyncDto
    {
        public int Id { get; set; }
        public int? AccountId { get; set; }
        public int? Discount { get; set; }
        public byte? ServiceTypeId { get; set; }
        public int? UserId { get; set; }
        public System.DateTime? CreatedOn { get; set; }
        public bool? IsPaid { get; set; }
        public bool? IsDeleted { get; set; }
        public string GarconName { get; set; }
        public string OutputName { get; set; }
        public int? TotalPrice { get; set; }
        /// <summary>
        /// Each invoice carries its detail lines, so the server receives an invoice and its lines
        /// in one object.
        /// </summary>
        public List<InvoiceDetailSyncDto> InvoiceDetailDtos { get; set; }


    }

    public class InvoiceSyncWrapper
    {
        public List<InvoiceSyncDto> InvoiceSyncDtos { get; set; }
        public List<UserSyncDto> UserSyncDtos { get; set; }
        public List<AccountSyncDto> AccountSyncDtos { get; set; }
        public List<ProductCategorySyncDto> ProductCategorySyncDtos { get; set; }
    }
}
