/*
 * Represents a facture held before it is finalized, with its member link, separate pricing parts
 * and a set of line containers. The constructor creates an empty container set, so lines can be
 * added to a new facture before it is saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.TempFactures.Model
{
    public class TempFacture
    {
        public TempFacture()
        {
            this.TempFactureContainers = new HashSet<TempFactureContainer>();
        }

        public int Id { get; set; }
        public int SourceTypeId { get; set; }
        public int? ServerId { get; set; }

        public ServiceType ServiceKind { get; set; }
        public DateTime Date { get; set; }
        [StringLength(1000)]
        public string Descriptions { get; set; }
        public int? MemberId { get; set; }
        [StringLength(1000)]
        public string Address { get; set; }
        public int? FactureOutputId { get; set; }
        public int? GarconId { get; set; }
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        public int ServiceTaxPercent { get; set; }
        public int ServiceTaxPrice { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        /// <summary>
        /// Percent and price fields are stored side by side; nothing here derives one from the
        /// other.
        /// </summary>
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TaxPrice { get; set; }
        /// <summary>
        /// Marked as computed, so EF never writes TotalPrice on insert or update and reads back the
        /// value the database produces. Setting it in code has no lasting effect.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
        public int? TotalPrice { get; set; }

        public int? DriverSharePrice { get; set; }

        public virtual Member Member { get; set; }
        public virtual ICollection<TempFactureContainer> TempFactureContainers { get; set; }
    }
}
