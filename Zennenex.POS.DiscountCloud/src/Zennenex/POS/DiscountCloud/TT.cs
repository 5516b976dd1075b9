/*
 * Carries sign-in fields for a password grant; grant_type is fixed.
 */
namespace Zennenex.POS.DiscountCloud
{
    public class TT
    {
        public string grant_type { get => "password";}
        public string username { get; set; }
        public string password { get; set; }
    }
}
