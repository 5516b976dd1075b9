using System.Collections.Generic;
using System.Linq;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Members.Business.Services;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Modules.Tests
{
    public class MembersTests
    {
        /// <summary>
        /// AddWithIdentity simply adds to the list; the other members are not reached by these
        /// tests and throw.
        /// </summary>
        private class Members : MemoryRepository<Member>, IMemberRepository
        {
            public Member AddWithIdentity(Member entity) { return Add(entity); }
            public double GetTotalFacturePrice(int memberId) { throw new System.NotSupportedException(); }
            public double GetTotalDebitPrice(int memberId) { throw new System.NotSupportedException(); }
            public List<MemberSummaryBoardLastOrderItem> GetLastOrder(int memberId) { throw new System.NotSupportedException(); }
            public List<MemberSummaryBoardFavoriteWares> GetFavoriteWares(int memberId, int waresCount) { throw new System.NotSupportedException(); }
            public List<Member> SearchMembers(string searchText, bool byId, bool byName, bool byNamePartial, bool byTell, bool byMobile, bool byNationalCode) { throw new System.NotSupportedException(); }
            public List<Member> GetMembers(List<int> Ids) { throw new System.NotSupportedException(); }
            public List<Member> SearchMembersWithPaging(string searchText, bool byId, bool byName, bool byNamePartial, bool byTell, bool byMobile, bool byNationalCode, int index, int take) { throw new System.NotSupportedException(); }
            public List<Member> SearchMembersWithCustomFilterAndPaging(int? fromCode, int? toCode, string Mobile, string name, System.DateTime? from, System.DateTime? to, int index, int take) { throw new System.NotSupportedException(); }
            public MemberEntitiesInfo GetMemberRelatedEntities(int memberId) { throw new System.NotSupportedException(); }
            public MemberDefaultAddressAndPhones LoadDefaultPhonesAndAddresses(int memberId) { throw new System.NotSupportedException(); }
            public void AddToMemberPhonesAndMemberAddress(int memberId) { throw new System.NotSupportedException(); }
            public void UpdateMembers(int regionId) { throw new System.NotSupportedException(); }
            public int IsMembershipExpired(int memberId) { throw new System.NotSupportedException(); }
            public List<DebtorMember> GetDebtorMember(int index, int take, string searchText) { throw new System.NotSupportedException(); }
            public List<MemberSummeryWithStatus> CheckDuplicatePhoneAndMobile(string phone) { throw new System.NotSupportedException(); }
            public int GetTotalDebtMemberCount() { throw new System.NotSupportedException(); }
            public void ReseedMemberTable() { throw new System.NotSupportedException(); }
        }
        private class CardTypes : MemoryRepository<DiscountCardType>, IDiscountCardTypeRepository { }
        private class CardTypeTimes : MemoryRepository<DiscountCardTypeTime>, IDiscountCardTypeTimeRepository { }

        private static Member NewMember(int id, string name, string tell, string mobile, bool active)
        {
            return new Member { Id = id, Name = name, Tell = tell, Mobile = mobile, NationalCode = "", IsActive = active };
        }

        [Fact]
        public void StartBindsTheMemberServicesOverTheMembersRepositories()
        {
            Modules.Start();

            Assert.IsType<MemberService>(Controller.GetService<IMemberService>());
            Assert.IsType<DiscountCardTypeService>(Controller.GetService<IDiscountCardTypeService>());
            Assert.IsType<Zennenex.POS.Members.Data.SqlServer.MemberRepository>(Controller.GetService<IMemberRepository>());
            using (var context = new Zennenex.POS.Members.Data.SqlServer.MembersContext())
                Assert.Contains("Data Source=localhost", context.Database.Connection.ConnectionString);
        }

        [Fact]
        public void TellSearchMatchesPartOfTheTellButTheWholeMobileAndHonoursTheStatus()
        {
            var members = new Members();
            // Ali's tell has a leading space and Reza's mobile is only "0912". Together they set
            // up the partial and exact cases below.
            members.Rows.Add(NewMember(1, "Ali", " 33445566", "09120000001", true));
            members.Rows.Add(NewMember(2, "Reza", "77889900", "0912", true));
            members.Rows.Add(NewMember(3, "Sara", "44556677", "09120000003", false));
            IMemberService service = new MemberService(members);

            // "4455" is part of the tells of members 1 and 3. A null status lets active and
            // inactive members both match.
            Assert.Equal(new[] { 1, 3 }, service.SearchMemberByTell("4455", null).Select(m => m.Id));
            // true keeps only active members, so inactive member 3 drops out.
            Assert.Equal(new[] { 1 }, service.SearchMemberByTell("4455", true).Select(m => m.Id));
            // The mobile has to equal the text. Only Reza's mobile is exactly "0912"; members 1
            // and 3 merely start with it.
            Assert.Equal(new[] { 2 }, service.SearchMemberByTell("0912", null).Select(m => m.Id));
            // Exact search needs the whole tell, so a part of one finds nothing.
            Assert.Empty(service.SearchExactMemberByTell("4455", null));
            // The leading space stored in member 1's tell does not stop the exact match.
            Assert.Equal(new[] { 1 }, service.SearchExactMemberByTell("33445566", null).Select(m => m.Id));
        }

        [Fact]
        public void NameSearchIsByPrefixUnlessPartialAndKeepsAtMostFifty()
        {
            var members = new Members();
            // Sixty names start with "Mohammad", more than the fifty the search returns.
            for (var i = 1; i <= 60; i++)
                members.Rows.Add(NewMember(i, "Mohammad " + i.ToString("00"), "", "", true));
            members.Rows.Add(NewMember(61, "Ali Mohammadi", "", "", true));
            IMemberService service = new MemberService(members);

            Assert.Equal(50, service.SearchMemberByName("Mohammad", false, null).Count);
            // Without partial, the name has to start with the text; "Ali Mohammadi" only contains
            // it.
            Assert.DoesNotContain(service.SearchMemberByName("Mohammad", false, null), m => m.Id == 61);
            // With partial, the text may sit anywhere in the name. "Mohammadi" occurs only in
            // member 61.
            Assert.Equal(61, service.SearchMemberByName("Mohammadi", true, null).Single().Id);
        }

        [Fact]
        public void EditingACardTypesHoursReplacesItsStoredPeriods()
        {
            Modules.Start();
            var times = new CardTypeTimes();
            times.Rows.Add(new DiscountCardTypeTime { Id = 1, DiscountCardTypeId = 4, FromHour = 8, ToHour = 12 });
            times.Rows.Add(new DiscountCardTypeTime { Id = 2, DiscountCardTypeId = 5, FromHour = 8, ToHour = 12 });
            DIContainer.Current.Kernel.Rebind<IDiscountCardTypeTimeRepository>().ToConstant(times);
            // The service is built over an empty card type list, yet the periods land in the
            // rebound time repository, so it resolves that repository from the container.
            IDiscountCardTypeService service = new DiscountCardTypeService(new CardTypes());

            service.EditWithHours(new DiscountCardType { Id = 4 }, new List<DiscountCardTypeTime>
            {
                new DiscountCardTypeTime { Id = 9, FromHour = 18, ToHour = 23, DiscountPercent = 15 },
            });

            var period = times.Rows.Single(t => t.DiscountCardTypeId == 4);
            // The incoming Id 9 is reset to 0, so the period is stored as a new row, and the old
            // period of card type 4 is gone.
            Assert.Equal(0, period.Id);
            Assert.Equal(18, period.FromHour);
            Assert.Equal(15, period.DiscountPercent);
            // Periods of other card types are left as they were.
            Assert.Single(times.Rows, t => t.DiscountCardTypeId == 5);
        }
    }
}
