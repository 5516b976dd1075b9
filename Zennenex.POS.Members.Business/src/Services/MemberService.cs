/*
 * Serves member lookups and reports to callers. It builds the single-field search filters itself
 * and passes every other call straight to an IMemberRepository. Each local search combines a field
 * match with an optional IsActive filter, sorts the matches and keeps at most 50 of them. The
 * other methods return exactly what the repository returns. The repository either comes from the
 * caller or is created by the parameterless constructor, and it is reached through the inherited
 * _repository.
 */
namespace Zennenex.POS.Members.Business.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Zennenex.POS.Model.Members.EntityModels;
    using Zennenex.POS.Members.Data.Shared;
    using Data.SqlServer;
    using Infrastructure.BusinessLogic;
    using Shared;

    public class MemberService : GenericEntityService<Member, IMemberRepository>, IMemberService
    {
        #region Constructors
        /// <summary>
        /// Uses whatever repository the caller passes in, and every method in this class reads or
        /// writes through it.
        /// </summary>
        public MemberService(IMemberRepository repository)
            : base(repository)
        {
        }
        /// <summary>
        /// Creates its own MemberRepository, so callers that have no repository to pass still get a
        /// working service.
        /// </summary>
        public MemberService()
            : base(new MemberRepository())
        {

        }
        #endregion


        #region Searches

        /// <summary>
        /// A member matches when its trimmed Tell or trimmed Mobile equals the argument exactly.
        /// The argument itself is not trimmed, so "555 " finds nothing even where " 555" is stored.
        /// A null MemberStatus skips the IsActive test, and true or false keeps only members with
        /// that flag.
        /// </summary>
        public List<Member> SearchExactMemberByTell(string tell, bool? MemberStatus)
        {
            return _repository.GetMany(m => (m.Tell.Trim() == tell || m.Mobile.Trim() == tell) && (MemberStatus == null || m.IsActive == MemberStatus)).OrderBy(m => m.Tell).Take(50).ToList();
        }

        /// <summary>
        /// This is looser than the exact search on Tell only: the trimmed Tell need only contain
        /// the argument, so "23" finds "0123". Mobile must still equal the argument exactly.
        /// </summary>
        public List<Member> SearchMemberByTell(string tell, bool? MemberStatus)
        {
            return _repository.GetMany(m => (m.Tell.Trim().Contains(tell) || m.Mobile.Trim() == tell) && (MemberStatus == null || m.IsActive == MemberStatus)).OrderBy(m => m.Tell).Take(50).ToList();
        }

        /// <summary>
        /// Unlike Exists, this can miss a member whose id matches when its IsActive differs from a
        /// non-null MemberStatus.
        /// </summary>
        public Member SearchMemberById(int id, bool? MemberStatus)
        {
            return _repository.GetSingle(m => m.Id == id && (MemberStatus == null || m.IsActive == MemberStatus));
        }

        /// <summary>
        /// Both branches order by Name and keep at most 50 rows, so a short term such as "A" can
        /// leave matches out.
        /// </summary>
        public List<Member> SearchMemberByName(string name, bool searchPartial, bool? MemberStatus)
        {
            // searchPartial matches the name anywhere; otherwise only as a prefix.
            if (searchPartial)
            {
                return _repository.GetMany(m => m.Name.Contains(name) && (MemberStatus == null || m.IsActive == MemberStatus)).OrderBy(m => m.Name).Take(50).ToList();
            }

            return _repository.GetMany(m => m.Name.StartsWith(name) && (MemberStatus == null || m.IsActive == MemberStatus)).OrderBy(m => m.Name).Take(50).ToList();
        }


        /// <summary>
        /// This is a prefix match: "555" finds "5551234" but not "0555123". Results are sorted by
        /// Mobile and capped at 50.
        /// </summary>
        public List<Member> SearchMemberByMobile(string mobile, bool? MemberStatus)
        {
            return _repository.GetMany(m => m.Mobile.StartsWith(mobile) && (MemberStatus == null || m.IsActive == MemberStatus)).OrderBy(m => m.Mobile).Take(50).ToList();
        }

        /// <summary>
        /// This is a prefix match on NationalCode, with the same optional status filter and 50-row
        /// cap as the other searches.
        /// </summary>
        public List<Member> SearchMemberByNatinoalCode(string nationalCode, bool? MemberStatus)
        {
            return _repository.GetMany(m => m.NationalCode.StartsWith(nationalCode) && (MemberStatus == null || m.IsActive == MemberStatus)).OrderBy(m => m.Mobile).Take(50).ToList();
        }

        public double GetTotalFacturePrice(int memberId)
        {
            return _repository.GetTotalFacturePrice(memberId);
        }

        public double GetTotalDebitPrice(int memberId)
        {
            return _repository.GetTotalDebitPrice(memberId);
        }

        public List<MemberSummaryBoardLastOrderItem> GetLastOrder(int memberId)
        {
            return _repository.GetLastOrder(memberId);
        }
        /// <summary>
        /// index and take are passed on as given, with no bounds check here, so the paging rules
        /// are the repository's.
        /// </summary>
        public List<DebtorMember> GetDebtorMember(int index, int take,string searchText)
        {
            return _repository.GetDebtorMember(index, take,searchText);
        }

        public int GetTotalDebtMemberCount()
        {
            return _repository.GetTotalDebtMemberCount();
        }

        public void ReseedMemberTable()
        {
            _repository.ReseedMemberTable();
        }

        public List<MemberSummaryBoardFavoriteWares> GetFavoriteWares(int memberId, int waresCount)
        {
            return _repository.GetFavoriteWares(memberId, waresCount);
        }

        /// <summary>
        /// The flags are forwarded unchanged. The repository decides which fields are searched when
        /// several flags are set; the single-field methods above are not used for this.
        /// </summary>
        public List<Member> SearchMembers(string searchText, bool searchMemberById, bool searchMemberByName, bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode)
        {
            return _repository.SearchMembers(searchText, searchMemberById, searchMemberByName, searchMemberByNameWithPartial, searchMemberByTell, searchMemberByMobile, searchMemberByNatinoalCode);
        }

        public List<Member> GetMembers(List<int> Ids)
        {
            return _repository.GetMembers(Ids);
        }

        public List<Member> SearchMembersWithPaging(string searchText, bool searchMemberById, bool searchMemberByName, bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode, int index, int take)
        {
            return _repository.SearchMembersWithPaging(searchText, searchMemberById, searchMemberByName, searchMemberByNameWithPartial, searchMemberByTell, searchMemberByMobile, searchMemberByNatinoalCode, index, take);
        }

        public List<Member> SearchMembersWithCustomFilterAndPaging(int? fromCode, int? toCode, string Mobile, string name, DateTime? fromCreateMemberDate, DateTime? toCreateMemberDate, int index, int take)
        {
            return _repository.SearchMembersWithCustomFilterAndPaging(fromCode, toCode, Mobile, name, fromCreateMemberDate, toCreateMemberDate, index, take);
        }


        public MemberEntitiesInfo GetMemberRelatedEntities(int memberId)
        {
            return _repository.GetMemberRelatedEntities(memberId);
        }


        public MemberDefaultAddressAndPhones LoadDefaultPhonesAndAddresses(int memberId)
        {
            return _repository.LoadDefaultPhonesAndAddresses(memberId);
        }

        public void AddToMemberPhonesAndMemberAddress(int memberId)
        {
            _repository.AddToMemberPhonesAndMemberAddress(memberId);
        }

        public Member AddWithIdentity(Member member)
        {
            return _repository.AddWithIdentity(member);
        }

        /// <summary>
        /// Calls the inherited GetSingle with only the id test, so an inactive member still counts
        /// as existing.
        /// </summary>
        public bool Exists(int id)
        {
            return GetSingle(m => m.Id == id) != null;
        }

        /// <summary>
        /// The repository's int is returned unchanged and is not turned into true or false here.
        /// </summary>
        public int IsMembershipExpired(int memberId)
        {
            return _repository.IsMembershipExpired(memberId);
        }

        public List<MemberSummeryWithStatus> CheckDuplicatePhoneAndMobile(string phone)
        {
            return _repository.CheckDuplicatePhoneAndMobile(phone);
        }

        #endregion
    }
}
