/*
 * Holds one named culture setting: text alignment, font family and size, and calendar and RTF
 * values, each number nullable so it may be left unset.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class CULTURE_SETTINGS
    {
        public int CULTURE_SETTINGS_ID { get; set; }
        public Nullable<int> CULTURE_SETTINGS_TEXT_ALIGNMENT_IN { get; set; }
        public string CULTURE_SETTINGS_NAME_VC { get; set; }
        public Nullable<int> CULTURE_SETTINGS_RTF_IN { get; set; }
        public string CULTURE_SETTINGS_FONT_FAMILY_VC { get; set; }
        public Nullable<int> CULTURE_SETTINGS_FONT_SIZE_IN { get; set; }
        public Nullable<int> CULTURE_SETTINGS_CALANDER_IN { get; set; }
    }
}
