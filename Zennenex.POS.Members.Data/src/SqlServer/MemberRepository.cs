/*
 * Gives member data access on top of the generic repository: each method opens a MembersContext,
 * forwards its arguments to one method of that context, returns the result, and disposes the
 * context when the using block ends, also on an exception. No state is kept between calls, so the
 * methods can be called in any order; AddWithIdentity alone does two steps, an insert and then a
 * read-back by Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.Objects;
using System.Data.Common;
using System.Linq.Expressions;

using Zennenex.POS.Members.Data.Shared;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.Infrastructure.Data;


namespace Zennenex.POS.Members.Data.SqlServer
{
    public class MemberRepository : GenericEntityRepository<Member, MembersContext>, IMemberRepository
    {
        /// <summary>
        /// Inserts through the context's identity-aware insert, then reads the row back by
        /// entity.Id in the same context; FirstOrDefault returns null if no row with that Id is
        /// found, so callers must handle null.
        /// </summary>
        public Member AddWithIdentity(Member entity)
        {
            using (MembersContext context = this.Context)
            {
                context.InsertMemberWithIdentity(entity);

                return context.Members.Where(m => m.Id == entity.Id).FirstOrDefault();
            }
        }

        
        /// <summary>
        /// The total comes straight from the context's GetTotalFacturePrice for this member; no
        /// rounding or defaulting is added here.
        /// </summary>
        public double GetTotalFacturePrice(int memberId)
        {
            using (MembersContext context = this.Context)
            {
                return context.GetTotalFacturePrice(memberId);
            }
        }
        public double GetTotalDebitPrice(int memberId)
        {
            using (MembersContext context = this.Context)
            {
                return context.GetTotalDebitPrice(memberId);
            }
        }
        public List<MemberSummaryBoardLastOrderItem> GetLastOrder(int memberId)
        {
            using (MembersContext context = this.Context)
            {
                return context.GetLastOrder(memberId);
            }
        }
        /// <summary>
        /// index and take are passed unchanged, so how paging counts is whatever the context's
        /// GetDebtorMember defines.
        /// </summary>
        public List<DebtorMember> GetDebtorMember(int index, int take, string searchText)
        {
            using (MembersContext context = this.Context)
            {
                return context.GetDebtorMember(index, take, searchText);
            }
        }

        /// <summary>
        /// waresCount is forwarded as is; how many rows come back is decided by the context method.
        /// </summary>
        public List<MemberSummaryBoardFavoriteWares> GetFavoriteWares(int memberId, int waresCount)
        {
            using (MembersContext context = this.Context)
            {
                return context.GetFavoriteWares(memberId, waresCount);
            }
        }

        /// <summary>
        /// Each bool flag is forwarded unchanged, letting the context decide which member fields
        /// searchText is matched against.
        /// </summary>
        public List<Member> SearchMembers(string searchText, bool searchMemberById, bool searchMemberByName, bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode)
        {
            using (MembersContext context = this.Context)
            {
                return context.SearchMembers(searchText, searchMemberById, searchMemberByName, searchMemberByNameWithPartial, searchMemberByTell, searchMemberByMobile, searchMemberByNatinoalCode);
            }
        }
        public List<Member> GetMembers(List<int> Ids)
        {
            using (MembersContext context = this.Context)
            {
                return context.GetMembers(Ids);
            }
        }




        /// <summary>
        /// Takes the same flags as SearchMembers plus index and take for paging, all forwarded
        /// unchanged to the context.
        /// </summary>
        public List<Member> SearchMembersWithPaging(string searchText, bool searchMemberById, bool searchMemberByName, bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode, int index, int take)
        {
            using (MembersContext context = this.Context)
            {
                return context.SearchMembersWithPaging(searchText, searchMemberById, searchMemberByName, searchMemberByNameWithPartial, searchMemberByTell, searchMemberByMobile, searchMemberByNatinoalCode, index, take);
            }
        }

        /// <summary>
        /// Nullable bounds and strings are passed through without checks, so how a null filter is
        /// treated is left to the context.
        /// </summary>
        public List<Member> SearchMembersWithCustomFilterAndPaging(int? fromCode, int? toCode, string Mobile, string name, DateTime? fromCreateMemberDate, DateTime? toCreateMemberDate, int index, int take)
        {
            using (MembersContext context = this.Context)
            {
                return context.SearchMembersWithCustomFilterAndPaging(fromCode, toCode, Mobile, name, fromCreateMemberDate, toCreateMemberDate, index, take);
            }
        }
        /// <summary>
        /// Calls the context's SearchMembers with the same arguments as SearchMembers above, so
        /// both methods return the same results.
        /// </summary>
        public List<Member> SerachMembers(string searchText, bool searchMemberById, bool searchMemberByName, bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode)
        {
            using (MembersContext context = this.Context)
            {
                return context.SearchMembers(searchText, searchMemberById, searchMemberByName, searchMemberByNameWithPartial, searchMemberByTell, searchMemberByMobile, searchMemberByNatinoalCode);
            }
        }


        public MemberEntitiesInfo GetMemberRelatedEntities(int memberId)
        {
            using (MembersContext context = this.Context)
            {
                return context.GetMemberRelatedEntities(memberId);
            }
        }

        public MemberDefaultAddressAndPhones LoadDefaultPhonesAndAddresses(int memberId)
        {
            using (MembersContext context = this.Context)
            {
                return context.LoadDefaultPhonesAndAddresses(memberId);
            }
        }

        /// <summary>
        /// Returns nothing; the return inside the using block still lets the context be disposed on
        /// the way out.
        /// </summary>
        public void AddToMemberPhonesAndMemberAddress(int memberId)
        {
            using (MembersContext context = this.Context)
            {
                context.AddToMemberPhonesAndMemberAddress(memberId);
                return;
            }
        }

        /// <summary>
        /// regionId is forwarded unchanged to the context's UpdateMembers and nothing is returned.
        /// </summary>
        public void UpdateMembers(int regionId)
        {
            using (this.Context)
            {
                this.Context.UpdateMembers(regionId);
                return;
            }
        }

        /// <summary>
        /// Returns an int rather than a bool, exactly as the context produces it; what each value
        /// means is set by the context method.
        /// </summary>
        public int IsMembershipExpired(int memberId)
        {
            using (this.Context)
            {
                return this.Context.IsMembershipExpired(memberId);
            }
        }

        /// <summary>
        /// The single phone string is forwarded as is; the result list carries members with a
        /// status as built by the context.
        /// </summary>
        public List<MemberSummeryWithStatus> CheckDuplicatePhoneAndMobile(string phone)
        {
            using (this.Context)
            {
                return this.Context.CheckDuplicatePhoneAndMobile(phone);
            }
        }

        public int GetTotalDebtMemberCount()
        {
            using (this.Context)
            {
                return this.Context.GetTotalDebtMemberCount();
            }
        }


        /// <summary>
        /// Forwards to the context's ReseedMemberTable with no arguments and returns nothing.
        /// </summary>
        public void ReseedMemberTable()
        {
            using (this.Context)
            {
                this.Context.ReseedMemberTable();
            }
        }
    }
}
