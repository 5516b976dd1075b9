/*
 * Account record whose identity is its Id alone. Equals and GetHashCode both read only Id, so two
 * instances with the same Id count as one in hashed sets or Distinct, even when their other fields
 * differ.
 */
namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class FullInfoAccount : IEquatable<FullInfoAccount>
    {

        [Key]
        [Column(Order = 0)]
        public int Id { get; set; }
        public int? Number { get; set; }
        [StringLength(30)]
        [Column(Order = 1)]
        public string Name { get; set; }
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int AccountTypeId { get; set; }
        public int? ParentId { get; set; }
        [StringLength(80)]
        public string Descriptions { get; set; }
        [StringLength(10)]
        public string Code { get; set; }

        public bool Equals(FullInfoAccount other)
        {
            return Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
