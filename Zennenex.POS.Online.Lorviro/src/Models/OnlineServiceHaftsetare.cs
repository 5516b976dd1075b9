/*
 * Row holding a service URL with its private key.
 */
namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineServiceHaftsetare
    {
        public int id { get; set; }
        public string Url { get; set; }
        public string PrivateKey { get; set; }
    }
}
