/*
 * One row of a facture: an optional ware or menu, a quantity, a unit price and a description
 * price, with its description links kept in a collection that starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
	public class FactureContainer
	{
		public FactureContainer()
		{
			this.FactureContainerDescriptions = new HashSet<FactureContainerDescription>();
		}

		public int Id { get; set; }
		public int? FactureId { get; set; }
		public int? RowNumber { get; set; }
		public int? WareId { get; set; }
		public int? MenuId { get; set; }
		/// <summary>
		/// Quantity is a double, so fractional amounts are allowed, while prices are whole ints;
		/// multiplying the two yields a double, for example 1.5 × 20001 = 30001.5, which must be
		/// rounded to go back into an int field.
		/// </summary>
		public double? Quantity { get; set; }
		public int? UnitPrice { get; set; }
		public int? DescriptionPrice { get; set; }
		public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }

        public virtual Facture Facture { get; set; }
        public virtual Ware Ware { get; set; }
        public virtual ICollection<FactureContainerDescription> FactureContainerDescriptions { get; set; }
        public virtual Menu Menu { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
