/*
 * Maps five saloon tables: Garcon on FACTURE_INCHARGE, GarconTable on FACTURE_INCHARGE_OUTPUT,
 * Pager, Table on FACTURE_OUTPUT and TableCategory on FACTURE_OUTPUT_KIND. A TableCategory holds
 * its Tables through Table.TableCategoryId. GarconTable links a Garcon to a Table by two nullable
 * ids and has no navigation properties. Garcon, Pager, Table and TableCategory compare by Id alone
 * and ignore every other field.
 */
namespace Zennenex.POS.Model.Saloon.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;


    #endregion declarations

    #region Saloon_Garcon #Migration-Done

    /// <summary>
    ///All Garcon List
    /// </summary>
    [Table("FACTURE_INCHARGE")]
    public class Garcon : IEquatable<Garcon> , IBaseEntity
    {
        /// <summary>
        /// Primary key stored in FACTURE_INCHARGE_ID; GarconTable.GarconId holds this value.
        /// </summary>
        [Column("FACTURE_INCHARGE_ID")]
        [Key]
        public int Id { get; set; }

        [Column("FACTURE_INCHARGE_NAME_VC") , StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// The branch fields and IsDefinedOnServer have no Column attribute, so they map to columns
        /// named after the properties.
        /// </summary>
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        /// <summary>
        /// Optional user id with no navigation property, so loading the matching user is up to the
        /// caller.
        /// </summary>
        public int? UserId { get; set; }

        /// <summary>
        /// Compares Id only, so a Garcon with Id 5 equals any other Garcon with Id 5, whatever its
        /// Name.
        /// </summary>
        public bool Equals(Garcon other)
        {
            return this.Id == other.Id;
        }
    }

    #endregion Saloon_Garcon Saloon_Models.cs
}

namespace Zennenex.POS.Model.Saloon.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    #endregion declarations

    ///<summary>
    /// for garson tble
    /// (add every table for garcon when create garcon / ghesmathayi ke
    ///     cashier porash didrad az gharar dadan garcon be listi
    ///     shoma niyaz be an listi khahid dasht ta az on listi be table kharjo dadan garson bepardazid
    ///)
    ///</summary>
    [Table("FACTURE_INCHARGE_OUTPUT")]
    public class GarconTable
    {
        /// <summary>
        /// The link row has its own key, so one Garcon can be tied to many tables through separate
        /// rows.
        /// </summary>
        [Column("FACTURE_INCHARGE_OUTPUT_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Holds a Garcon Id under FACTURE_INCHARGE_I_ID; it is nullable, so a row may lack either
        /// end.
        /// </summary>
        [Column("FACTURE_INCHARGE_I_ID")]
        public int? GarconId { get; set; }

        /// <summary>
        /// Holds a Table Id under FACTURE_OUTPUT_O_ID.
        /// </summary>
        [Column("FACTURE_OUTPUT_O_ID")]
        public int? TableId { get; set; }
    }
}

namespace Zennenex.POS.Model.Saloon.EntityModels
{
    #region declarations

    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;


    #endregion declarations


    #region Saloon_Pager #Migration-Done

    [Table("Pager")]
    public class Pager : IEquatable<Pager> , IBaseEntity
    {
        /// <summary>
        /// Pager uses its own Pager_ column prefix and, unlike the other saloon entities, has no
        /// branch, account or server fields.
        /// </summary>
        [Column("Pager_ID")]
        [Key]
        public int Id { get; set; }

        [Column("Pager_NAME_VC")]
        [StringLength(50)]
        public string Name { get; set; }

        [Column("Pager_DESCRIPTION_VC")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        [Column("Pager_ACTIVE_BL")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// Id alone decides equality.
        /// </summary>
        public bool Equals(Pager other)
        {
            return this.Id == other.Id;
        }
    }

    #endregion Saloon_Table Saloon_Models.cs
}

namespace Zennenex.POS.Model.Saloon.EntityModels
{
    #region declarations

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;

    #endregion declarations

    #region  Saloon_Table  #Migration-Done

    [Table("FACTURE_OUTPUT")]
    public class Table : IEquatable<Table> , IBaseEntity
    {
        /// <summary>
        /// The key that GarconTable.TableId stores in order to link a Garcon to this table.
        /// </summary>
        [Column("FACTURE_OUTPUT_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Foreign key to TableCategory.Id, paired by name with the TableCategory navigation below;
        /// null leaves the table without a category.
        /// </summary>
        [Column("FACTURE_OUTPUT_KIND_ID")]
        public int? TableCategoryId { get; set; }

        [Column("FACTURE_OUTPUT_NAME_VC")]
        [StringLength(50)]
        public string Name { get; set; }

        [Column("FACTURE_OUTPUT_DESCRIPTION_VC")]
        [StringLength(500)]
        public string Descriptions { get; set; }

        [Column("FACTURE_OUTPUT_ACTIVE_BL")]
        public bool? IsActive { get; set; }

        [Column("ACCOUNT_ID")]
        public int? AccountId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        /// <summary>
        /// Optional Guid with no Column attribute, so it maps to a column named Token.
        /// </summary>
        public Guid? Token { get; set; }

        public virtual TableCategory TableCategory { get; set; }

        public bool Equals(Table other)
        {
            return this.Id == other.Id;
        }

        #region none database properties

        /// <summary>
        /// Unmapped display helper that returns the category Name, or "--" when TableCategory is
        /// null, for example when the category was not loaded with the table.
        /// </summary>
        [NotMapped]
        public string TableCategoryName
        {
            get
            {
                if (this.TableCategory == null)
                {
                    return "--";
                }

                return this.TableCategory.Name;
            }
        }

        #endregion none database properties
    }
    #endregion Saloon_Table
}

namespace Zennenex.POS.Model.Saloon.EntityModels
{
    #region declarations

    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using global::Zennenex.POS.Model;
    using global::Zennenex.POS.Model.ModelBase;

    #endregion declarations

    #region Saloon_TableCategory #Migration-Done

    [Table("FACTURE_OUTPUT_KIND")]
    public class TableCategory : IEquatable<TableCategory>, IBaseEntity
    {
        public TableCategory()
        {
            // Tables starts as an empty set, so a new category can collect tables before any save.
            this.Tables = new HashSet<Table>();

            // New categories default to type id 1, and rows read from the database overwrite this
            // with their stored value after construction.
            this.TableCategoryTypeId = 1;
        }

        [Column("FACTURE_OUTPUT_KIND_ID")]
        [Key]
        public int Id { get; set; }

        [Column("FACTURE_OUTPUT_KIND_NAME_VC")]
        [StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// {"NORMAL" , "PACKAGING"}
        /// </summary>
        [Column("FACTURE_OUTPUT_KIND_TYPE_ID")]
        public int? TableCategoryTypeId { get; set; }

        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }


        /// <summary>
        /// Inverse of Table.TableCategory: the tables whose TableCategoryId equals this Id.
        /// </summary>
        public virtual ICollection<Table> Tables { get; set; }

        /// <summary>
        /// Id alone decides equality, so two instances loaded separately for the same row are
        /// equal.
        /// </summary>
        public bool Equals(TableCategory other)
        {
            return this.Id == other.Id;
        }
    }

    #endregion Saloon_TableCategory
}
