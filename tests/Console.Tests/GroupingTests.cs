using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices;
using QueryBuilder.Enums;
using GroupMasterLogic = Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupMaster;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Console.ViewModel.Discounts;
using Zennenex.POS.Console.ViewModel.Grouping.WareGrouping;
using Zennenex.POS.Grouping.MemberGrouping.ViewModel;
using Zennenex.POS.Grouping.MemberGrouping.ViewModel.SmartGroup;
using Zennenex.POS.Grouping.WareGrouping.ViewModel;
using DiscountMaster = Zennenex.POS.Model.Discount.EntityModels.DiscountMaster;
using GroupMaster = Zennenex.POS.Model.Grouping.EntityModels.GroupMaster;

namespace Console.Tests
{
    /// <summary>Grouping and discount pages over Zennenex.POS's business classes, with the services they reach bound to fakes.</summary>
    public class GroupingTests
    {
        private class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, Func<object[], object>> _on = new Dictionary<string, Func<object[], object>>();

            public Fake() : base(typeof(T))
            {
            }

            public T Object => (T)GetTransparentProxy();

            public Fake<T> On(string member, Func<object[], object> handler)
            {
                _on[member] = handler;
                return this;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
                var result = _on.TryGetValue(call.MethodName, out var handler) ? handler(call.Args)
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        private static List<GroupMaster> saved = new List<GroupMaster>();
        private static List<int> deleted = new List<int>();

        private static void groups(int newId, params GroupMaster[] stored)
        {
            saved.Clear();
            deleted.Clear();
            Func<object[], object> save = a => { saved.Add((GroupMaster)a[0]); return newId; };
            DIContainer.Current.Kernel.Rebind<IGroupMasterService>().ToConstant(new Fake<IGroupMasterService>()
                .On("GetAllGroupMaster", a => stored.Where(g => g.EntityType == (int)a[0]).ToList())
                .On("CreateSmartGroup", save).On("UpdateGroupMaster", a => save(a) != null)
                .On("Delete", a => { deleted.Add(((GroupMaster)a[0]).Id); return true; }).Object);
        }

        private static IDialogMultiViewService dialog(Action<object> fill) =>
            new Fake<IDialogMultiViewService>().On("ShowDialog", a => { fill(a[0]); return (bool?)true; }).Object;

        private static readonly IDialogService errors = new Fake<IDialogService>().On("ShowDialog", a => throw new Exception(((MessageBoxVm)a[0]).Message)).Object;

        [Fact]
        public void SmartMemberGroupOpensWithItsPurchaseCountRuleAndSavesTheChangedRule()
        {
            groups(0);
            var rule = new CountOfBuyingInPeriodFiltering(new BaseEntityFiltering(30, Comparison.Equal, StatementType.MemberFacture),
                new BaseEntityFiltering(3, Comparison.GreaterThanOrEqual, StatementType.Having), new BaseEntityFiltering(10, Comparison.LessThanOrEqual, StatementType.Having));
            var stored = new GroupMaster { GroupName = "وفادار", GroupDescription = "", EntityType = 1, IsActive = true };
            GroupMasterLogic.CreateSmartGroup(stored, new List<BaseEntityData> { new BaseEntityData(rule, rule.QueryStringType) });
            stored.Id = 4;
            groups(0, stored);
            // Mono's DependencyObject.Equals throws, so the list's swap of the edited row ends in the (silent) error box.
            var page = new SmartGroupsListVm { DialogService = new Fake<IDialogService>().Object };
            int[] shown = null;
            page.DialogMultiViewService = dialog(vm =>
            {
                var count = ((SmartGroupVm)vm).CountOfBuyingInPeriodFiltering;
                shown = new[] { count.IsSelected ? 1 : 0, count.PeriodCount, count.FromCount, count.ToCount };
                count.ToCount = 20;
            });

            page.EditCommand.Execute(page.SmartGroups.Single());

            Assert.Equal(new[] { 1, 30, 3, 10 }, shown);
            Assert.Equal(4, saved.Single().Id);
            Assert.Contains("HAVING (count(facture.member_id) >= 3) AND (count(facture.member_id) <= 20)", saved.Single().QueryStrings.Single().Value);
        }

        [Fact]
        public void RemovingAMemberOrWareGroupDeletesItFromStorage()
        {
            groups(0, new GroupMaster { Id = 3, GroupName = "VIP", GroupDescription = "", EntityType = 1 }, new GroupMaster { Id = 7, GroupName = "نوشیدنی", GroupDescription = "", EntityType = 0 });
            var manual = new ManualGroupsListVm();
            var smart = new SmartGroupsListVm();
            var wares = new GroupingWarePageVm();

            // Under Mono, DependencyObject.Equals throws when the list then looks up the row to drop; the delete comes first.
            foreach (var remove in new Action[] { () => manual.RemoveCommand.Execute(manual.ManualGroups.Single()),
                () => smart.RemoveCommand.Execute(smart.SmartGroups.Single()), () => wares.RemoveCommand.Execute(wares.WareGroups.Single()) })
                Record.Exception(remove);

            Assert.Equal(new[] { 3, 3, 7 }, deleted);
        }

        [Fact]
        public void NewDiscountIsStoredOnTheChosenMemberAndWareGroups()
        {
            groups(0, new GroupMaster { Id = 2, GroupName = "نوشیدنی", EntityType = 0 }, new GroupMaster { Id = 9, GroupName = "VIP", EntityType = 1 });
            DiscountMaster stored = null;
            DIContainer.Current.Kernel.Rebind<IDiscountMasterService>().ToConstant(new Fake<IDiscountMasterService>()
                .On("GetDiscounts", a => new List<DiscountMaster>())
                .On("CreateDiscountGroup", a => { stored = (DiscountMaster)a[0]; return 11; }).Object);
            var page = new DiscountVm();
            page.DialogService = errors;
            page.DialogMultiViewService = dialog(vm =>
            {
                var discount = (DiscountDetailsVM)vm;
                discount.Name = "جشن";
                discount.CurrentDiscountType = Zennenex.Infrastructure.Enums.DiscountType.Percent;
                discount.Percent = 15;
                discount.SelectedMemberGroups.Add("VIP", discount.MemberGroups["VIP"]);
                discount.SelectedWareGroups.Add("نوشیدنی", discount.WareGroups["نوشیدنی"]);
            });

            page.NewCommand.Execute(null);

            Assert.Equal(15, stored.Percent);
            Assert.Equal(new[] { 9, 2 }, stored.DiscountDetails.Select(d => d.GroupMasterId));
            Assert.Equal(11, page.DiscountRows.Single().Id);
        }

        [Fact]
        public void ANewWareGroupIsListedWhenItsDialogIsConfirmedAndNotWhenCancelled()
        {
            var page = new ManualWareGroupsListVm();
            var answers = new Queue<bool?>(new bool?[] { false, true });
            page.DialogMultiViewService = new Fake<IDialogMultiViewService>().On("ShowDialog", a =>
            {
                var group = (ManualWareGroupingVm)a[0];
                group.GroupName = "نوشیدنی";
                // FoodVm's type needs PresentationCore, which Mono lacks; the list only counts its wares.
                group.AssignedWares.Add(null);
                return answers.Dequeue();
            }).Object;

            page.CreateManualWareGroupCommand.Execute(null);
            page.CreateManualWareGroupCommand.Execute(null);

            Assert.Equal(new[] { "11", "22", "33", "نوشیدنی" }, page.ManualWareGroups.Select(g => g.GroupName));
        }

        [Fact]
        public void AMemberCodeThatIsNotANumberIsReportedInsteadOfEndingTheSearch()
        {
            string shown = null;
            var group = new ManualGroupingVm(new GroupMaster { GroupName = "VIP", GroupDescription = "" });
            group.DialogService = new Fake<IDialogService>().On("ShowDialog", a => { shown = ((MessageBoxVm)a[0]).Message; return (bool?)true; }).Object;
            group.FromMemberCode = "12a";

            group.SearchCommand.Execute(null);

            Assert.NotNull(shown);
            Assert.Empty(group.UnAssignedMembers);
        }
    }
}
