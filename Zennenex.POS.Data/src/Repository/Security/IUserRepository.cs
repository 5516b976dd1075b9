/*
 * Declares USERS lookups by name, by name and password, by id or by permission pair, plus updates
 * to a user's token and logged-in state.
 */
using Zennenex.POS.Entity;
using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository.Security
{
    public interface IUserRepository : Base.IRepository<USERS>
    {
        USERS GetUserByName(string username);
        USERS GetUserByNameAndPassword(string username, string password);
        USERS GetUserById(int id);
        IEnumerable<USERS> GetUserList(int permissionCategoryId, int permissionId);
        void UpdateToken(USERS user);
        void SetUserStateToLoggedIn(USERS user);
    }
}
