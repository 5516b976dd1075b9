/*
 * Contract for MemberIntroductionMethod records: add with identity, list, get by id, and check
 * whether an id is present.
 */
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IMemberIntroductionMethodService
    {
        MemberIntroductionMethod AddWithIdentity(MemberIntroductionMethod introductionMethod);
        List<MemberIntroductionMethod> GetAll();
        MemberIntroductionMethod Get(int id);
        bool Exists(int id);
    }
}
