using System.Collections.Generic;
using System.Linq;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Console.ViewModel.Pager;
using Zennenex.POS.Saloon.Business.Shared;
using PagerModel = Zennenex.POS.Model.Saloon.EntityModels.Pager;

namespace Console.Tests
{
    /// <summary>The pager dialog (067) over 062's Saloon with the pagers answered in memory.</summary>
    public class PagerTests
    {
        [Fact]
        public void PagersAreShownThirtyAPageUpToAShortLastPage()
        {
            // 65 pagers at 30 a page make pages of 30, 30 and 5.
            var pagers = Enumerable.Range(1, 65).Select(i => new PagerModel { Id = i, Name = "P" + i }).ToList();
            DIContainer.Current.Kernel.Rebind<IPagerService>().ToConstant(new ServiceFake<IPagerService>().On("GetAll", a => pagers).Object);

            var page = new PagerPageVm();
            Assert.Equal(Enumerable.Range(1, 30), page.CurrentPagers.Select(p => p.PagerId));
            Assert.True(page.IsShowBtnNextPagersPage);
            Assert.False(page.IsShowBtnPreviousPagersPage);

            // Two moves reach the last page. The third asks past it and must leave 61–65 shown.
            page.NextPagersPageCommand.Execute();
            page.NextPagersPageCommand.Execute();
            page.NextPagersPageCommand.Execute();

            Assert.Equal(Enumerable.Range(61, 5), page.CurrentPagers.Select(p => p.PagerId));
            Assert.False(page.IsShowBtnNextPagersPage);
            // Previous from the short last page goes back to a full page starting at 31.
            page.PreviousPagersPageCommand.Execute();
            Assert.Equal(31, page.CurrentPagers.First().PagerId);
        }
    }
}
