/*
 * Stores one named set of display settings: text alignment, font family and size, calendar and an
 * RTF value, each of which is optional.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class CULTURE_SETTINGS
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
