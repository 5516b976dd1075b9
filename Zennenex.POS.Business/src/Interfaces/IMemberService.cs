/*
 * Declares adding and updating members, reading one by id, getting a new id, and checking whether
 * an id or name is already taken.
 */
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IMemberService
    {
        Member Add(Member member);
        Member AddWithIdentity(Member member);
        Member Update(Member member);
        Member Get(int id);
        int GetNewId();
        bool IsIdExists(int id);
        bool IsNameExists(string name);
    }
}
