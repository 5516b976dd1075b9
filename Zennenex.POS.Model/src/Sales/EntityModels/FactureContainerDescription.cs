/*
 * Maps one FACTURE_CONTAINER_DESCRIPTION row, which ties a Description to a FactureContainer line
 * with an optional unit price and branch ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.Model.Sales.EntityModels
{
	[Table("FACTURE_CONTAINER_DESCRIPTION")]
	public class FactureContainerDescription : ICloneable
	{
		public FactureContainerDescription() { }

		#region properties

		[Key]
		[Column("FACTURE_CONTAINER_DESCRIPTION_ID")]
		public int Id { get; set; }
		[Column("FACTURE_CONTAINER_ID")]
		public int FactureContainerId { get; set; }
		[Column("DESCRIPTION_ID")]
		public int DescriptionId { get; set; }
		[Column("DESCRIPTION_PRICE_IN")]
		public int? UnitPrice { get; set; }
		public int? BranchId { get; set; }
		public int? BranchEntityId { get; set; }

		#endregion

		public virtual Description Description { get; set; }
		public virtual FactureContainer FactureContainer { get; set; }

		/// <summary>
		/// MemberwiseClone copies every field, including Id, FactureContainerId and both navigation
		/// references. The copy therefore shares Description and FactureContainer objects with the
		/// source.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone() as FactureContainerDescription;
		}
	}
}
