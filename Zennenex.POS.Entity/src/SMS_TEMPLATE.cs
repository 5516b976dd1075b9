/*
 * Holds an SMS subject and content text under an integer id.
 */
namespace Zennenex.POS.Entity
{
    public partial class SMS_TEMPLATE
    {
        public int SMS_TEMPLATE_ID { get; set; }
        public string SMS_TEMPLATE_SUBJECT_VC { get; set; }
        public string SMS_TEMPLATE_CONTENT_VC { get; set; }
    }
}
