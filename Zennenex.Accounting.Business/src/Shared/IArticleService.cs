/*
 * Contract for the article service: generic Article operations plus reading and deleting articles
 * by an article type id and foreign id pair.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Business.Shared
{
    public interface IArticleService : IEntityService<Article>
    {
        void Delete(int articleTypeId, int foreignId);
        IEnumerable<Article> Get(int articleTypeId, int foreignId);
    }
}
