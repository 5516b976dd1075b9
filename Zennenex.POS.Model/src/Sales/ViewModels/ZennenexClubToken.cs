/*
 * Small login and registration shapes: a token holder, credentials of customer id, user name and
 * password, and a new restaurant's name, lock id, phone number and login.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    public class ZennenexClubLoginToken
    {
        public string Token { get; set; }
    }

    public class LoginCredential
    {
        public string CustomerId { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }

    public class ZennenexClubNewRestaurant
    {
        public string Name { get; set; }

        public string CustomerLockId { get; set; }

        public string ManagementPhone { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
