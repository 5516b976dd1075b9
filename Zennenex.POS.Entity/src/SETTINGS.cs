/*
 * Holds one named setting as strings; the reader must parse any typed value itself.
 */
namespace Zennenex.POS.Entity
{
    public partial class SETTINGS
    {
        public int SETTING_ID { get; set; }
        public string SETTING_NAME_VC { get; set; }
        public string SETTING_VALUE_VC { get; set; }
        public string SETTING_DESCRIPTION_VC { get; set; }
    }
}
