/*
 * Declares the member operations that MemberService implements. These cover single-field searches
 * with an optional active-status filter, combined and paged searches, per-member totals and
 * summaries, debtor listings, and a few write calls. Code that depends on this interface can be
 * handed MemberService or any other implementation.
 */
namespace Zennenex.POS.Members.Business.Shared
{
    using System;
    using POS.Model.Members.EntityModels;
    using Infrastructure.BusinessLogic;
    using System.Collections.Generic;

    public interface IMemberService : IEntityService<Member>
    {
        /// <summary>
        /// In MemberService, a null MemberStatus means no IsActive filter, and each list search
        /// returns at most 50 members.
        /// </summary>
        List<Member> SearchExactMemberByTell(string tell, bool? MemberStatus);

        List<Member> SearchMemberByTell(string tell, bool? MemberStatus);

        Member SearchMemberById(int id, bool? MemberStatus);

        List<Member> SearchMemberByName(string name, bool withPartial, bool? MemberStatus);

        List<Member> SearchMemberByMobile(string mobile, bool? MemberStatus);

        List<Member> SearchMemberByNatinoalCode(string nationalCode, bool? MemberStatus);

        double GetTotalFacturePrice(int memberId);

        double GetTotalDebitPrice(int memberId);

        List<MemberSummaryBoardLastOrderItem> GetLastOrder(int memberId);

        List<MemberSummaryBoardFavoriteWares> GetFavoriteWares(int memberId, int waresCount);

        List<Member> SearchMembers(string searchText, bool searchMemberById, bool searchMemberByName,
            bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile,
            bool searchMemberByNatinoalCode);

        List<Member> GetMembers(List<int> Ids);

        /// <summary>
        /// This adds index and take to the SearchMembers flags, and MemberService hands both to the
        /// repository untouched.
        /// </summary>
        List<Member> SearchMembersWithPaging(string searchText, bool searchMemberById, bool searchMemberByName,
            bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile,
            bool searchMemberByNatinoalCode, int index, int take);

        List<Member> SearchMembersWithCustomFilterAndPaging(int? fromCode, int? toCode, string Mobile, string name, DateTime? fromCreateMemberDate, DateTime? toCreateMemberDate, int index, int take);

        MemberEntitiesInfo GetMemberRelatedEntities(int memberId);

        MemberDefaultAddressAndPhones LoadDefaultPhonesAndAddresses(int memberId);

        void AddToMemberPhonesAndMemberAddress(int memberId);

        /// <summary>
        /// In MemberService this ignores active status, unlike SearchMemberById called with a
        /// non-null MemberStatus.
        /// </summary>
        bool Exists(int id);

        int IsMembershipExpired(int memberId);

        Member AddWithIdentity(Member member);

        /// <summary>
        /// index and take come before searchText here, the opposite order to
        /// SearchMembersWithPaging.
        /// </summary>
        List<DebtorMember> GetDebtorMember(int index, int take, string searchText);

        List<MemberSummeryWithStatus> CheckDuplicatePhoneAndMobile(string phone);

        int GetTotalDebtMemberCount();

        void ReseedMemberTable();
    }
}
