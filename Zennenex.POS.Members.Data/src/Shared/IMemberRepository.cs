/*
 * Declares the data contract for Member entities. On top of the generic entity repository, it adds
 * queries keyed by a member id or by search text that return totals, summary lists and member
 * lists, and several void operations that take an id. The SQL Server initializer binds this
 * interface to MemberRepository, so callers get the implementation by resolving the interface.
 */
namespace Zennenex.POS.Members.Data.Shared
{
    using Zennenex.Infrastructure.Data;
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    using Zennenex.POS.Model.Members.EntityModels;
    
    public interface IMemberRepository : IEntityRepository<Member>
    {
        Member AddWithIdentity(Member entity);
        double GetTotalFacturePrice(int memberId);
        double GetTotalDebitPrice(int memberId);
        List<MemberSummaryBoardLastOrderItem> GetLastOrder(int memberId);
        List<MemberSummaryBoardFavoriteWares> GetFavoriteWares(int memberId, int waresCount);
        /// <summary>
        /// Each boolean is a separate switch passed alongside the same search text; the paged
        /// variant below takes the same switches, followed by index and take.
        /// </summary>
        List<Member> SearchMembers(string searchText, bool searchMemberById, bool searchMemberByName, bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode);
        List<Member> GetMembers(List<int> Ids);
        List<Member> SearchMembersWithPaging(string searchText, bool searchMemberById, bool searchMemberByName, bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode, int index, int take);
        /// <summary>
        /// The code and date bounds are nullable, so any of them can be passed as null; this
        /// interface alone does not fix how a null bound is treated.
        /// </summary>
        List<Member> SearchMembersWithCustomFilterAndPaging(int? fromCode, int? toCode, string Mobile, string name, DateTime? fromCreateMemberDate, DateTime? toCreateMemberDate, int index, int take);
        MemberEntitiesInfo GetMemberRelatedEntities(int memberId);
        MemberDefaultAddressAndPhones LoadDefaultPhonesAndAddresses(int memberId);
        void AddToMemberPhonesAndMemberAddress(int memberId);
        void UpdateMembers(int regionId);
        int IsMembershipExpired(int memberId);
        List<DebtorMember> GetDebtorMember(int index, int take, string searchText);
        List<MemberSummeryWithStatus> CheckDuplicatePhoneAndMobile(string phone);
        int GetTotalDebtMemberCount();
        void ReseedMemberTable();
    }
}
