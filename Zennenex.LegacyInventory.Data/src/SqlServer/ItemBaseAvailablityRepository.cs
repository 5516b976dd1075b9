using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
	/// <summary>
	/// This class is to stock calculation function what to do with item base availability count
	/// We have to implement add,edit and delete methods because by calling the interface methods, compiler
	/// couldn't reconcile between the interface methods and these functions (item repository functions).
	/// </summary>
	public class ItemBaseAvailablityRepository : GenericEntityRepository<Item, LegacyInventoryContext>, IItemBaseAvailablityRepository
	{
		/// <summary>
		/// Works on Item rows but only for stock and accounting calculations; the id is handed to
		/// the context unchanged.
		/// </summary>
		public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id)
		{
			using (var context = this.Context)
			{
				return context.CalculateInventoryTransactionsForItemBaseAvailablity(id);
			}
		}
		public List<LegacyArticle> CalculateAccountingArticles(int id)
		{
			using (var context = this.Context)
			{
				return context.CalculateAccountingArticlesForItemBaseAvailablity(id);
			}
		}
		/// <summary>
		/// Add, Edit and Delete always throw here, so item changes must go through ItemRepository
		/// instead.
		/// </summary>
		public override Item Add(Item entity)
		{
			throw new InvalidOperationException("You couldn't add the item using this class");
		}
		public override Item Edit(Item entity)
		{
			throw new InvalidOperationException("You couldn't edit the item using this class");
		}
		public override bool Delete(Item entity)
		{
			throw new InvalidOperationException("You couldn't delete the item using this class");
		}

	}
} 
