/*
 * Contract for MemberKind records: add with identity, list, get and existence check by id.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IMemberKindService
    {
        MemberKind AddWithIdentity(MemberKind mMemberKind);

        List<MemberKind> GetAll();

        MemberKind Get(int id);

        bool Exists(int id);
    }
}
