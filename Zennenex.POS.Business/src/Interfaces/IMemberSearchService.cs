/*
 * Declares ways to find members: by id for a single Member, or by phone, name, mobile or national
 * code for lists.
 */
using System.Collections.Generic;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IMemberSearchService
    {
        Member SearchMemberById(int memberId);
        List<Member> SearchMemberByTell(string tell);
        List<Member> SearchMemberByName(string name);
        List<Member> SearchMemberByMobile(string mobile);
        List<Member> SearchMemberByNatinoalCode(string nationalCode);
    }
}
