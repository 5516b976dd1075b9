/*
 * Name and value setting row; the value is a string, so callers parse it into the type they need.
 */
namespace Zennenex.POS.Online.Lorviro.Models
{
    public class SETTING
    {
        public int SETTING_ID { get; set; }
        public string SETTING_NAME_VC { get; set; }
        public string SETTING_VALUE_VC { get; set; }
        public string SETTING_DESCRIPTION_VC { get; set; }
    }
}
