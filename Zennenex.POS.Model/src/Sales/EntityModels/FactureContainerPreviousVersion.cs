using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Sales.EntityModels
{
    /// <summary>
    /// Rows live in the FACTURE_CONTAINER_LAST_VERSION table with "LAST_VERSION" column names,
    /// while the class and properties say "Previous"; mapping goes by the Table and Column
    /// attributes, so renaming a property leaves the database schema unchanged.
    /// </summary>
    [Table(name: "FACTURE_CONTAINER_LAST_VERSION")]
    public class FactureContainerPreviousVersion
    {
        /// <summary>
        /// کلید جدول"
        /// </summary>
        [Key]
        [Column("FACTURE_CONTAINER_LAST_VERSION_ID")]
        public int Id { get; set; }

        /// <summary>
        /// شماره نسخه قبلی سند فروش
        /// </summary>
        [Column("FACTURE_LAST_VERSION_ID")]
        public int FacturePreviousVersionId { get; set; }

        /// <summary>
        /// شماره رکورد قبلی ردیف سند فروش
        /// </summary>
        [Column("FACTURE_CONTAINER_ID")]
        public int PreviousFactureContainerId { get; set; }

        /// <summary>
        /// شماره سند فروش قبلی که پوشش می دهد 
        /// </summary>
        [Column("FACTURE_ID")]
        public int? PreviousFactureId { get; set; }

        /// <summary>
        /// ردیاف سند فروش
        /// </summary>
        [Column("FACTURE_CONTAINER_ROW")]
        public int? RowNumber { get; set; }

        /// <summary>
        /// شماره کالا
        /// </summary>
        [Column("WARE_ID")]
        public int? WareId { get; set; }

        /// <summary>
        /// شماره سرویس جاری
        /// </summary>
        [Column("MENU_ID")]
        public int? MenuId { get; set; }

        /// <summary>
        /// تعداد کالا
        /// </summary>
        [Column("FACTURE_CONTAINER_WARE_QUANTITY_VC")]
        public double? Quantity { get; set; }

        /// <summary>
        /// مبلغ واحد
        /// </summary>
        [Column("FACTURE_CONTAINER_WARE_PRICE_IN")]
        public int? UnitPrice { get; set; }

        /// <summary>
        /// مبلغ تخفیف
        /// </summary>
        [Column("FACTURE_CONTAINER_DESCRIPTION_PRICE_IN")]
        public int? DescriptionPrice { get; set; }

        /// <summary>
        /// توضیحات
        /// </summary>
        [StringLength(500)]
        [Column("FACTURE_CONTAINER_DESCRIPTION_VC")]
        public string Descriptions { get; set; }
    }
}
