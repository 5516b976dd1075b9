using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that represents a place in a point of sale that prints a sale tickets and gives food to the customers.
    /// Example: Restaurant, Cafe, Cake shop, etc.
    /// </summary>
    [Table("GIVE_FOOD_PLACE")]
    public class GiveFoodPlace : IEquatable<GiveFoodPlace>
    {
        #region Properties
        /// <summary>
        /// A counter that prints sale tickets; PrinterName holds the printer used for its tickets.
        /// </summary>
        [Key]
        [Column("GIVE_FOOD_PLACE_ID")]
        public int Id { get; set; }

        /// <summary>
        /// Names are limited to 20 characters, so longer input fails validation on save.
        /// </summary>
        [Column("GIVE_FOOD_PLACE_NAME_VC")]
        [StringLength(20)]
        public string Name { get; set; }

        [Column("GIVE_FOOD_PLACE_DESCRIPTION_VC")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        [Column("GIVE_FOOD_PLACE_PRINTER_NAME_VC")]
        [StringLength(255)]
        public string PrinterName { get; set; }

        [Column("GIVE_FOOD_PLACE_TYPE_ID")]
        public int? GiveFoodPlaceTypeId { get; set; }

        /// <summary>
        /// The property name differs from the column name; the column is what binds it to the
        /// database.
        /// </summary>
        [Column("IS_PRINTER_SEPARATED_BY_FACTURE_OUTPUT_KIND_BL")]
        public bool IsPrinterSeparatedByTableCategories { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        /// <summary>
        /// Nullable, so a null value is distinct from false.
        /// </summary>
        public bool? IsDefinedOnServer { get; set; }
        #endregion

        #region DisplayProperties
        /// <summary>
        /// Gets the name of give food place type.
        /// </summary>
        [NotMapped]
        public string GiveFoodPlaceTypeName
        {
            get
            {
                // No type shows "--"; type 1 shows the restaurant label and every other value
                // shows the cafe label.
                if (!GiveFoodPlaceTypeId.HasValue)
                    return "--";
                else
                    if (GiveFoodPlaceTypeId.Value == 1)
                        return "رستوران";
                    else
                        return "کافی شاپ";
            }
        }
        #endregion

        public GiveFoodPlace() { }

        /// <summary>
        /// Key-only equality; a null argument throws.
        /// </summary>
        public bool Equals(GiveFoodPlace other)
        {
            return this.Id == other.Id;
        }
    }
}
