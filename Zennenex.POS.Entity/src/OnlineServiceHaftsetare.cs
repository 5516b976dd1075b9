/*
 * Stores a service URL together with its private key under an integer id.
 */
namespace Zennenex.POS.Entity;

public class OnlineServiceHaftsetare
{
    public int id { get; set; }

    public string Url { get; set; }

    public string PrivateKey { get; set; }
}
