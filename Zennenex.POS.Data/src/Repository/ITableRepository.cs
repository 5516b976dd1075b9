using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository
{
    /// <summary>
    /// Saloon tables, stored as FACTURE_OUTPUT rows.
    /// </summary>
    public interface ITableRepository : Base.IRepository<FACTURE_OUTPUT>
    {
    }
}
