/*
 * Article service that adds two operations to the inherited ones: reading and deleting the
 * articles tied to one owner. That owner is picked out by an article type id together with a
 * foreign id.
 */
using AutoMapper;
using Zennenex.POS.Model;
using Zennenex.Accounting.Data;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.Infrastructure.Data;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Accounting.Data.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using System.Linq.Expressions;
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.Accounting.Business.Services
{
    public class ArticleService : GenericEntityService<Article, IArticleRepository>, IArticleService
    {
        private IAccountingBillRepository _accountingBillRepository;

        public ArticleService(IArticleRepository repository, IAccountingBillRepository accountingBillRepository)
            : base(repository)
        {
            _accountingBillRepository = accountingBillRepository;
        }

        /// <summary>
        /// Deletes through a repository overload that takes the key pair directly, without loading
        /// the articles first.
        /// </summary>
        public void Delete(int articleTypeId, int foreignId)
        {
            _repository.Delete(articleTypeId, foreignId);
        }

        /// <summary>
        /// Both ids must match; the article type id alone does not select any articles.
        /// </summary>
        public IEnumerable<Article> Get(int articleTypeId, int foreignId)
        {
            return _repository.GetMany(a => a.ArticleTypeId == articleTypeId && a.ForeignId == foreignId);
        }
    }
}
