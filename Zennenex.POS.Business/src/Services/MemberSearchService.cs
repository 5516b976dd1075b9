/*
 * Finds members by Id, by the start of their name, mobile or national code, or by a phone
 * fragment, using one repository created with the service. Every list search sorts its matches and
 * returns at most 50 of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Business.Interfaces;

namespace Zennenex.POS.Business.Services
{
    public class MemberSearchService : IMemberSearchService
    {
        private IMemberRepository _repository;

        public MemberSearchService()
        {
            _repository = new MemberRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public Member SearchMemberById(int memberId)
        {
            return _repository.Get(memberId);
        }

        public List<Member> SearchMemberByTell(string tell)
        {
            // Matches the text anywhere in either the Tell or the Mobile field, so "0912" finds a
            // member whose mobile is "09121234567" even if Tell differs. Results are ordered by
            // Tell.
            return _repository.GetAll().Where(m => m.Tell.Contains(tell) | m.Mobile.Contains(tell)).OrderBy(m => m.Tell).Take(50).ToList();
        }

        public List<Member> SearchMemberByName(string name)
        {
            // Prefix match only: "Ab" finds "Abc" but not "Cab".
            return _repository.GetAll().Where(m => m.Name.StartsWith(name)).OrderBy(m => m.Name).Take(50).ToList();
        }

        public List<Member> SearchMemberByMobile(string mobile)
        {
            return _repository.GetAll().Where(m => m.Mobile.StartsWith(mobile)).OrderBy(m => m.Mobile).Take(50).ToList();
        }

        public List<Member> SearchMemberByNatinoalCode(string nationalCode)
        {
            return _repository.GetAll().Where(m => m.NationalCode.StartsWith(nationalCode)).OrderBy(m => m.Mobile).Take(50).ToList();
        }
    }
}
