/*
 * Declares user operations on top of the base USERS service: lookups by name, by name and
 * password, or by id, login-info updates, and lists filtered by two permission ids.
 */
using Zennenex.POS.Entity;
using System.Collections.Generic;
namespace Zennenex.POS.NewBusiness.UserBusiness
{
    public interface IUserService : BaseBusiness.IBaseService<USERS>
    {
        USERS GetUserByName(string username);
        USERS GetUserByNameAndPassword(string username, string password);
        USERS GetUserById(Session session, int id);
        USERS UpdateLoginInfo(Session session, USERS user);
        IEnumerable<USERS> GetUserList(Session session, int permissionCategoryId, int permissionId);
    }
}
