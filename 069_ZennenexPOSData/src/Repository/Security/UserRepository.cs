using System;
using System.Linq;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Data.DataModel;

namespace Zennenex.POS.Data.Repository.Security
{
    public class UserRepository : Base.Repository <USERS>, IUserRepository
    {

        public UserRepository(ZennenexDbContext context) : base(context)
        {
        }

        public USERS GetUserByName(string username)
        {
            return GetMany(o => o.USERS_NAME_VC == username).FirstOrDefault();
        }

        public USERS GetUserByNameAndPassword(string username, string password)
        {
            return GetMany(o => o.USERS_NAME_VC == username && o.USERS_PASSWORD_VC == password).FirstOrDefault();
        }

        public USERS GetUserById(int id)
        {
            return Get(id);
        }

        public void UpdateToken(USERS user)
        {
            user.LoginToken = Guid.NewGuid();
            Update(user);
        }

        public void SetUserStateToLoggedIn(USERS user)
        {
            user.USERS_LOGIN_BL = true;
            Update(user);
        }
    }
}
