/*
 * Carries text values for report fields; eight of them default to a single space, while strFacFlag
 * and strPayOffType default to an empty string.
 */
namespace Zennenex.POS.PrintController
{
    public class ReportTexts
    {
        public string strFacOutput          { get; set; } = " ";
        public string strFacService         { get; set; } = " ";
        public string strFacUserName        { get; set; } = " ";
        public string strFacMemberName      { get; set; } = " ";
        public string strFacDescription     { get; set; } = " ";
        public string strKitDescription     { get; set; } = " ";
        public string strFacMixedFlag       { get; set; } = " ";
        public string strFacMemberAddr      { get; set; } = " ";
        /// <summary>
        /// These two start empty instead of holding a single space.
        /// </summary>
        public string strFacFlag            { get; set; } = "" ;
        public string strPayOffType         { get; set; } = "" ;
    }
}
