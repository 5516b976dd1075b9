/*
 * Declares the Article repository and adds a bulk delete keyed by article type id and foreign id.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Data.Shared
{
    public interface IArticleRepository : IEntityRepository<Article>
    {
        void Delete(int articleTypeId, int foreignId);
    }
}
