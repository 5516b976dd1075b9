/*
 * Maps one FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION row, which links a
 * FactureContainerLastVersion to a Description with a price. It has no clone or equality logic.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.Model.Sales.EntityModels
{
	[Table("FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION")]
	public class FactureContainerDescriptionLastVersion
	{
		#region properties

		[Key]
		[Column("Id")]
		public int Id{ get; set; }
		[Column("FACTURE_CONTAINER_LAST_VERSION_ID")]
		public int FactureContainerLastVersionId { get; set; }
		[Column("DESCRIPTION_ID")]
		public int DescriptionId { get; set; }
		/// <summary>
		/// Non-nullable, unlike UnitPrice on FactureContainerDescription, so a new instance starts
		/// at 0.
		/// </summary>
		[Column("DESCRIPTION_PRICE_IN")]
		public int DescriptionPrice { get; set; }

		#endregion

		#region navigation properties

		/// <summary>
		/// Despite the plural name, this holds a single FactureContainerLastVersion, the parent
		/// that FactureContainerLastVersionId refers to.
		/// </summary>
		public virtual FactureContainerLastVersion FactureContainerLastVersions { get; set; }
		public virtual Description Description { get; set; }

		#endregion
	}
}
