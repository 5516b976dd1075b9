/*
 * Hands out one shared member search service and one member service, each created on first read of
 * its static property and then reused for all later reads.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Business.Services;

namespace Zennenex.POS.Business
{
    public class ServiceLocator
    {
        #region Services
        private static IMemberSearchService _memberSearchService;
        public static IMemberSearchService MemberSearchService
        {
            get
            {
                // The field stays null until the first read, so construction happens here and not
                // at type load.
                if (_memberSearchService==null)
                    _memberSearchService = new MemberSearchService();
                return _memberSearchService;
            }
        }
        private static IMemberService _memberService;
        public static IMemberService MemberService
        {
            get
            {
                if (_memberService == null)
                    _memberService = new MemberService();
                return _memberService;
            }
           
        }
       

        #endregion
    }
}
