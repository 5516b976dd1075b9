/*
 * Stores one fingerprint entry keyed by Serial, with a string UserID, a finger index, two
 * byte-array templates and a memo. There are no navigation properties.
 */
namespace Zennenex.POS.Entity
{
    public class Fingerprints
    {
        public int Serial { get; set; }
        public string UserID { get; set; }
        public int FingerIndex { get; set; }
        public byte[] Template1 { get; set; }
        public byte[] Template2 { get; set; }
        public string Memo { get; set; }
    }
}
