/*
 * Deletes articles by type and foreign id through the context's stored procedure call, then
 * disposes the context once the call returns.
 */
using Zennenex.Accounting.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Data.SqlServer
{
    public class ArticleRepository : GenericEntityRepository<Article, AccountingContext>, IArticleRepository
    {
        public void Delete(int articleTypeId, int foreignId)
        {
            using (Context)
            {
                Context.DeleteArticles(articleTypeId, foreignId);
            }
        }
    }
}
