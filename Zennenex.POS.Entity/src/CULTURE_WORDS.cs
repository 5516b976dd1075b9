/*
 * Maps a key, given both as an int and as a string, to a word within an optional culture setting.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class CULTURE_WORDS
    {
        public int CULTURE_WORDS_ID { get; set; }
        public int CULTURE_WORDS_KEY_IN { get; set; }
        public string CULTURE_WORDS_KEY_VC { get; set; }
        public string CULTURE_WORDS_WORD { get; set; }
        public Nullable<int> CULTURE_SETTINGS_ID { get; set; }
    }
}
