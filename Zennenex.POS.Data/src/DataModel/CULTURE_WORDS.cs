/*
 * Maps a word to both an integer key and a string key, optionally under one culture settings row
 * referenced by id.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class CULTURE_WORDS
    {
        public int CULTURE_WORDS_ID { get; set; }
        public int CULTURE_WORDS_KEY_IN { get; set; }
        public string CULTURE_WORDS_KEY_VC { get; set; }
        public string CULTURE_WORDS_WORD { get; set; }
        public Nullable<int> CULTURE_SETTINGS_ID { get; set; }
    }
}
