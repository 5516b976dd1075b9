using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DevExpress.Xpf.Data;
using Ninject;
using Xunit;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Console.ViewModel.Address;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Member.DebtorMember;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Settings = Zennenex.POS.SettingController.Business.Services.CurrentSettings;

namespace Console.Tests
{
    public class MemberPageTests
    {
        [Fact]
        public void SearchListsTheMembersFoundUnderTheSettingsFiltersNumberedFromOne()
        {
            object[] asked = null;
            DIContainer.Current.Kernel.Rebind<IMemberService>().ToConstant(new ServiceFake<IMemberService>().On("SearchMembersWithPaging", a =>
            {
                asked = a;
                return new List<Member> { new Member { Id = 7, Name = "Sara", Descriptions = "" }, new Member { Id = 9, Name = "Reza", Descriptions = "" } };
            }).Object);
            var search = new SearchMemberVm();

            search.ReloadMembers("0912");

            // The arguments go in this order: the term, the six search settings, then skip 0 and
            // take 20, which is the first page.
            Assert.Equal(new object[] { "0912", Settings.SearchMemberById, Settings.SearchMemberByName, Settings.SearchMemberByNameWithPartial,
                Settings.SearchMemberByTell, Settings.SearchMemberByMobile, Settings.SearchMemberByNationalCode, 0, 20 }, asked);
            // Rows are numbered from 1 in the order returned, and each member's Id becomes its
            // subscription code.
            Assert.Equal(new[] { 1, 2 }, search.FilterResults.Select(m => m.RowIndex));
            Assert.Equal(new[] { 7, 9 }, search.FilterResults.Select(m => m.MemberSubscriptionCode));
            Assert.False(search.IsVisiblePendingInvoice);
        }

        [Fact]
        public void SavedMemberKeepsTheChosenMobileAndTellAsMainAndTheDefaultAddressAsMain()
        {
            var member = new MemberVm(new Member { Id = 5, Name = "Sara", Descriptions = "", MemberPhones = new List<MemberPhone>() });
            var mobile = new MemberPhoneVM { Phone = "09121234567" };
            member.MemberPhones.Add(mobile);
            member.MemberPhones.Add(new MemberPhoneVM { Phone = "02188776655" });
            // The chosen mobile becomes MainPhone. The other number becomes AnotherPhone and is
            // also copied to the model's Tell.
            member.SelectedMobileNumber = mobile;
            var home = new AddressVm { AddressName = "Home", Region = new RegionVm { RegionID = 3 } };
            member.AddressContainer.Add(new AddressVm { AddressName = "Work", Region = new RegionVm { RegionID = 4 } });
            member.AddressContainer.Add(home);
            // Home, second in the list, becomes MainAddress and gives the model its region 3 and
            // address "Home". Work becomes AnotherAddress.
            member.DefaultAddress = home;

            member.UpdateModelFromVm();

            Assert.Equal(new byte?[] { (byte)PhoneType.MainPhone, (byte)PhoneType.AnotherPhone }, member.Model.MemberPhones.Select(p => p.PhoneType));
            Assert.Equal("02188776655", member.Model.Tell);
            Assert.Equal(new byte?[] { (byte)AddressTypes.AnotherAddress, (byte)AddressTypes.MainAddress }, member.Model.MemberAddresses.Select(a => a.AddressType));
            Assert.Equal(3, member.Model.RegionId);
            Assert.Equal("Home", member.Model.Address);
        }

        [Fact]
        public void AnImportantDateOnTheTwentyNinthOfFebruaryLoadsAndIsSavedBackUnchanged()
        {
            // Mono's SetValue refuses null even where the property's type takes it, so every field read is set.
            DIContainer.Current.Kernel.Rebind<IAccountService>().ToConstant(new ServiceFake<IAccountService>()
                .On("GetSingle", a => new Zennenex.POS.Model.Accounting.EntityModels.Account { Name = "Cash" }).Object);
            // EventDate "02/29" is a day that exists only in leap years. Loading and saving must
            // give back the same text.
            var member = new MemberVm(new Member { Id = 5, Name = "Sara", Descriptions = "", AccountId = 3, JoinDate = DateTime.Today,
                BirthdateYear = 1370, BirthdateMonth = 1, BirthdateDay = 1, NationalCode = "", ZipCode = "", EconomicalNumber = "", EventName = "",
                EventDate = "02/29", MemberPhones = new List<MemberPhone>() });

            // LoadDetails fills the view model's fields from the model first; otherwise the save
            // writes back unloaded values.
            member.LoadDetails();
            member.UpdateModelFromVm();

            Assert.Equal("02/29", member.Model.EventDate);
        }

        [Fact]
        public void ADebtorsShortPageOfInvoicesTellsTheGridThatNoMoreRowsFollow()
        {
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(new ServiceFake<IFactureService>().On("GetFactures", a => new List<Facture>()).Object);
            DIContainer.Current.Kernel.Rebind<IWareCategoryDescriptionService>().ToConstant(new ServiceFake<IWareCategoryDescriptionService>().Object);
            DIContainer.Current.Kernel.Rebind<IWareDescriptionService>().ToConstant(new ServiceFake<IWareDescriptionService>().Object);
            DIContainer.Current.Kernel.Rebind<IDescriptionService>().ToConstant(new ServiceFake<IDescriptionService>().Object);
            var debtor = new DebtorMemberVm { MemberId = 4 };
            // FetchDebtorInvoice is private and reached by name, so renaming it breaks this test.
            var fetch = typeof(DebtorMemberVm).GetMethod("FetchDebtorInvoice", BindingFlags.NonPublic | BindingFlags.Instance);

            // Asks for the second page (skip 20, take 20). The fake answers with no invoices.
            var page = ((Task<FetchRowsResult>)fetch.Invoke(debtor, new object[] { new FetchPageAsyncEventArgs { Skip = 20, Take = 20 } })).Result;

            Assert.Empty(page.Rows);
            // A page shorter than Take must report no more rows, so the grid stops asking.
            Assert.False(page.HasMoreRows);
        }
    }
}
