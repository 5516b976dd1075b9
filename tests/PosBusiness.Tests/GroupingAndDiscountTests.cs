using System.Collections.Generic;
using System.Linq;
using QueryBuilder.Enums;
using Ninject;
using Handheld.Tests;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Discount.Business;
using Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices;
using Zennenex.Infrastructure.Enums;
using DiscountMasterEntity = Zennenex.POS.Model.Discount.EntityModels.DiscountMaster;
using GroupMasterEntity = Zennenex.POS.Model.Grouping.EntityModels.GroupMaster;

namespace PosBusiness.Tests
{
    /// <summary>
    /// Tests in one collection run one after another. This keeps Rebind calls on the shared
    /// DIContainer from racing between test classes.
    /// </summary>
    [Collection("container")]
    public class GroupingAndDiscountTests
    {
        [Fact]
        public void SmartGroupByPurchaseCountIsStoredAsQueryAndReadBack()
        {
            GroupMasterEntity saved = null;
            // The new group gets id 5, and the saved entity is captured for reading back.
            var service = new Fake<IGroupMasterService>().On("CreateSmartGroup", a => { saved = (GroupMasterEntity)a[0]; return 5; });
            DIContainer.Current.Kernel.Rebind<IGroupMasterService>().ToConstant(service.Object);
            // The period is 30 days and the purchase count runs from 3 to 10.
            var filter = new CountOfBuyingInPeriodFiltering(new BaseEntityFiltering(30, Comparison.Equal, StatementType.MemberFacture),
                new BaseEntityFiltering(3, Comparison.GreaterThanOrEqual, StatementType.Having),
                new BaseEntityFiltering(10, Comparison.LessThanOrEqual, StatementType.Having));

            Assert.Equal(5, GroupMaster.CreateSmartGroup(new GroupMasterEntity(), new List<BaseEntityData> { new BaseEntityData(filter, filter.QueryStringType) }));

            // The stored SQL must match exactly, because GenerateFilterGroupToClass parses this
            // same text back.
            Assert.Equal("WHERE (facture.facture_timedate_dt > dateadd(day, -30, getdate())) AND (facture.facture_timedate_dt IS NOT NULL)"
                + " AND (facture.member_id = @MemberId) AND (facture.facture_accounting_kind_in = 0) GROUP BY facture.member_id"
                + " HAVING (count(facture.member_id) >= 3) AND (count(facture.member_id) <= 10)", saved.QueryStrings.Single().Value);
            var readBack = (CountOfBuyingInPeriodFiltering)GroupMaster.GenerateFilterGroupToClass(saved.QueryStrings.ToList()).Single().ObjectData;
            Assert.Equal(30, readBack.GetPeriodCount);
            // Counts come back as strings.
            Assert.Equal("3", readBack.FromCount.Value);
            Assert.Equal("10", readBack.ToCount.Value);
        }

        private static List<BaseDiscountData> memberDiscounts(int total, params DiscountMasterEntity[] groups)
        {
            // The service returns the groups unchanged, so all amounts are worked out in
            // DiscountMaster.
            var service = new Fake<IDiscountMasterService>().On("CalculationsMemberDiscount", a => groups.ToList());
            DIContainer.Current.Kernel.Rebind<IDiscountMasterService>().ToConstant(service.Object);
            return new DiscountMaster().CalculationsMemberDiscount(7, total);
        }

        [Fact]
        public void MemberDiscountGroupGivingMostIsSelected()
        {
            var result = memberDiscounts(200000, new DiscountMasterEntity { Id = 1, Percent = 10 },
                new DiscountMasterEntity { Id = 2, Price = 25000 }, new DiscountMasterEntity { Id = 3, Percent = 15 });

            // 10% of 200000 is 20000, the fixed amount is 25000, and 15% is 30000. The largest,
            // group 3, is selected.
            Assert.Equal(new int?[] { 20000, 25000, 30000 }, result.Select(d => d.DiscountMaster.Price));
            Assert.Equal(3, result.Single(d => d.DiscountInfo.IsSelected).DiscountMaster.Id);
        }

        [Fact]
        public void SelectedDiscountIsCappedAtTheDiscountableTotal()
        {
            var result = memberDiscounts(20000, new DiscountMasterEntity { Id = 1, Percent = 10 }, new DiscountMasterEntity { Id = 2, Price = 50000 });

            // The fixed 50000 beats 10% (2000) but is cut to the 20000 total.
            Assert.Equal(20000, result.Single(d => d.DiscountInfo.IsSelected).DiscountMaster.Price);
        }

        [Fact]
        public void PercentOfATotalOfTensOfMillionsIsNotOverflowed()
        {
            // 40000000 × 60 exceeds int.MaxValue before the division by 100, yet 24000000 is
            // expected.
            var result = memberDiscounts(40000000, new DiscountMasterEntity { Id = 1, Percent = 60 });

            Assert.Equal(24000000, result.Single().DiscountMaster.Price);
        }

        [Fact]
        public void UnstoredDiscountsKeepTheirOwnEntriesWhenTheLargerIsNotFirst()
        {
            var discounts = new DiscountMaster();
            var list = new List<BaseDiscountData>
            {
                discounts.CreateBaseDiscountData(DiscountSourceType.MemberDiscount, "member", 1000),
                discounts.CreateBaseDiscountData(DiscountSourceType.ChargeCustomer, "charge", 9000)
            };

            // Entries made by CreateBaseDiscountData have no stored id, yet each keeps its own
            // name even when the larger one comes second.
            var result = discounts.CalculationsBaseDiscountDataList(list, 50000);

            Assert.Equal(new[] { "member", "charge" }, result.Select(d => d.DiscountMaster.DiscountName));
        }

        [Fact]
        public void UserDiscountWinsOverALargerGroupDiscount()
        {
            var discounts = new DiscountMaster();
            var list = new List<BaseDiscountData>
            {
                discounts.CreateBaseDiscountData(DiscountSourceType.MemberDiscount, "member", 9000),
                discounts.CreateBaseDiscountData(DiscountSourceType.UserDiscount, "user", 1000)
            };

            // The user discount of 1000 is selected over the member discount of 9000.
            var selected = discounts.CalculationsBaseDiscountDataList(list, 50000).Single(d => d.DiscountInfo.IsSelected);

            Assert.Equal("user", selected.DiscountMaster.DiscountName);
        }
    }
}
