/*
 * Gives FACTURE_OUTPUT rows the base repository operations and adds no queries of its own.
 */
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository
{
    public class TableRepository : Base.Repository <FACTURE_OUTPUT>,ITableRepository
    {

        public TableRepository(ZennenexDbContext context) : base(context)
        {
        }


    }
}
