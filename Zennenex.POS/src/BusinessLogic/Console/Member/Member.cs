/*
 * Business-layer entry point for members: most methods resolve a service through
 * Controller.GetService and forward the call. On any exception, most methods log it under the
 * "WPF-BLL" label and rethrow an ApplicationException that carries only the original message, not
 * the original exception. Edit rewrites a member's phones and addresses by deleting the stored
 * rows and adding fresh copies before saving the member itself. GetMemberFavourites builds a
 * MemberOverView from CurrentSettings flags, and GetDebtorMembers folds flat debtor rows into one
 * DebtorMember per member. The two format checks test numbers against optional regular expressions
 * from settings and have no logging wrapper.
 */
using DiscountGroupController = Zennenex.POS.Business.DiscountGroupController;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.BusinessLogic.Console.Member.BusinessClass;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;
using log4net;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.BusinessLogic.Console.Member
{
    using DebtorMember = Zennenex.POS.BusinessLogic.Console.Member.BusinessClass.DebtorMember;
    public class Member
    {
        /// <summary>
        /// Static initializers run in text order, so this is read from Settings before Logger below
        /// uses it. Assigning a new value later does not change the logger already created.
        /// </summary>
        public static string LogAppenderName = Settings.LogAppenderName;

        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);

        public List<DiscountGroup> GetDiscountGroups()
        {
            try
            {
                return Controller.GetService<IDiscountGroupService>().GetAll();
            }
            catch (Exception e)
            {
                // The ApplicationException below gets only e.Message and no inner exception, so
                // callers lose the original type and stack trace. The full exception survives only
                // in this log entry. The same pattern repeats in the other wrappers.
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public List<Model.Members.EntityModels.Member> GetAll()
        {
            try
            {
                var memberservice = Controller.GetService<IMemberService>();
                // The "Region" argument is passed to the service unchanged, and the service
                // decides what it means.
                return memberservice.GetAll("Region");
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }
         
        /// <summary>
        /// Every member matching the text on the chosen fields, unpaged.
        /// </summary>
        public static List<Model.Members.EntityModels.Member> SearchMembers(string searchText, bool searchMemberById, bool searchMemberByName,
            bool searchMemberByNameWithPartial, bool searchMemberByTell, bool searchMemberByMobile, bool searchMemberByNatinoalCode)
        {
            try
            {
                return Controller.GetService<IMemberService>().SearchMembers(searchText, searchMemberById, searchMemberByName,
                    searchMemberByNameWithPartial, searchMemberByTell, searchMemberByMobile, searchMemberByNatinoalCode);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// A mobile number is accepted when no custom mobile format is set, or when it matches
        /// that format (a regular expression).
        /// </summary>
        public static bool IsMobileFormatCorrect(string mobile)
        {
            // An empty or null custom format accepts any input, including null, without running a
            // regex. A null mobile becomes "" because Regex.IsMatch throws on null input. IsMatch
            // looks for a match anywhere in the string, so an unanchored format such as "09"
            // accepts "12409567". An invalid pattern throws the Regex exception straight to the
            // caller, because there is no try/catch here.
            return string.IsNullOrEmpty(CurrentSettings.CustomMobileFormat) || System.Text.RegularExpressions.Regex.IsMatch(mobile ?? "", CurrentSettings.CustomMobileFormat);
        }

        /// <summary>
        /// As IsMobileFormatCorrect, for a phone number and the custom phone format.
        /// </summary>
        public static bool IsPhoneFormatCorrect(string phone)
        {
            // Same rules as IsMobileFormatCorrect, with the phone format from settings; an
            // unanchored pattern accepts any string that contains a match.
            return string.IsNullOrEmpty(CurrentSettings.CustomPhoneFormat) || System.Text.RegularExpressions.Regex.IsMatch(phone ?? "", CurrentSettings.CustomPhoneFormat);
        }

        /// <summary>
        /// Paged overload of SearchMembers. index and take go to SearchMembersWithPaging unchanged,
        /// so whether index counts pages or rows is up to the service.
        /// </summary>
        public static List<Model.Members.EntityModels.Member> SearchMembers(
            string searchText,
            bool searchMemberById,
            bool searchMemberByName,
            bool searchMemberByNameWithPartial,
            bool searchMemberByTell,
            bool searchMemberByMobile,
            bool searchMemberByNatinoalCode,
            int index,int take)
        {
            try
            {
                var memberservice = Controller.GetService<IMemberService>();
                return memberservice.SearchMembersWithPaging(
                    searchText,
                    searchMemberById,
                    searchMemberByName,
                    searchMemberByNameWithPartial,
                    searchMemberByTell,
                    searchMemberByMobile,
                    searchMemberByNatinoalCode,index,take);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static Model.Members.EntityModels.Member AddMember(Model.Members.EntityModels.Member member)
        {
            try
            {
                var memberservice = Controller.GetService<IMemberService>();
                // Id 0 goes through Add. Any other Id, including a negative one, goes through
                // AddWithIdentity.
                return member.Id == 0 ? memberservice.Add(member) : memberservice.AddWithIdentity(member);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Replaces the member's phones and addresses wholesale rather than matching them up. Steps
        /// run in this order: delete the stored phones, add the new phones, delete the stored
        /// addresses, add the new addresses, then edit the member row. A null MemberPhones or
        /// MemberAddresses fails in its foreach only after that collection's deletions have run.
        /// </summary>
        public static void Edit(Model.Members.EntityModels.Member member)
        {
            try
            {
                var memberPhoneService = Controller.GetService<IMemberPhoneService>();
                foreach (var memberPhone in memberPhoneService.GetMany(m => m.MemberId == member.Id))
                {
                    memberPhoneService.Delete(memberPhone);
                }

                foreach (var memberPhone in member.MemberPhones)
                {
                    // A new entity is built instead of reusing the incoming one, and only
                    // MemberId, Phone and PhoneType are copied. Any other field on the incoming
                    // phone is not saved.
                    var phone = new MemberPhone
                    {
                        MemberId = member.Id,
                        Phone = memberPhone.Phone,
                        PhoneType = memberPhone.PhoneType
                    };
                    memberPhoneService.Add(phone);
                }

                var memberAddressServrvice = Controller.GetService<IMemberAddressService>();
                foreach (var memberAddress in memberAddressServrvice.GetMany(m => m.MemberId == member.Id))
                {
                    memberAddressServrvice.Delete(memberAddress);
                }

                foreach (var memberAddress in member.MemberAddresses)
                {
                    // As with phones, only MemberId, Address, RegionId and AddressType are carried
                    // over into the new row.
                    var address = new MemberAddress
                    {
                        MemberId = member.Id,
                        Address = memberAddress.Address,
                        RegionId = memberAddress.RegionId,
                        AddressType = memberAddress.AddressType
                    };
                    memberAddressServrvice.Add(address);
                }

                // The member row is saved last, after its phones and addresses have been
                // rewritten.
                var memberservice = Controller.GetService<IMemberService>();
                memberservice.Edit(member);

            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }

        }

        public Region GetRegion(int id)
        {
            try
            {
                // Looks the region up by Id; what comes back for an unknown id depends on the
                // service's GetSingle.
                return Controller.GetService<IRegionService>().GetSingle(s => s.Id == id);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static void AddToMemberPhonesAndMemberAddress(int id)
        {
            try
            {
                Controller.GetService<IMemberService>().AddToMemberPhonesAndMemberAddress(id);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static MemberDefaultAddressAndPhones LoadDefaultPhonesAndAddresses(int memberId)
        {
            try
            {
                return Controller.GetService<IMemberService>().LoadDefaultPhonesAndAddresses(memberId);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static MemberEntitiesInfo GetMemberRelatedEntities(int memberId)
        {
            try
            {
                return Controller.GetService<IMemberService>().GetMemberRelatedEntities(memberId);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Returns an empty overview unless at least one of four flags is on.
        /// ShowDebitFacturePriceOfMember is not among them, so turning on only that flag yields
        /// nothing. Once past that check, TotalInvoicePrice is always filled, and each other part
        /// is filled only if its own flag is on.
        /// </summary>
        public static MemberOverView GetMemberFavourites(int id)
        {
            try
            {
                var memberOverview = new MemberOverView();
                if ((CurrentSettings.ShowFavoritesOfMember ||
                    CurrentSettings.ShowLastOrderOfMember ||
                    CurrentSettings.MemberDescriptionBoardShowDiscountGroupRemainingShares ||
                    CurrentSettings.MemberDescriptionBoardIsActive))
                {
                    var memberService = Controller.GetService<IMemberService>();
                    // An unknown member id returns the empty overview before any totals are
                    // queried.
                    if (memberService.GetSingle(m => m.Id == id) == null)
                    {
                        return memberOverview;
                    }

                    memberOverview.TotalInvoicePrice = memberService.GetTotalFacturePrice(id);
                    if (CurrentSettings.ShowLastOrderOfMember)
                    {
                        memberOverview.LastInvoice = memberService.GetLastOrder(id);
                    }

                    if (CurrentSettings.ShowDebitFacturePriceOfMember)
                    {
                        memberOverview.TotaldebitPrice = memberService.GetTotalDebitPrice(id);
                    }
                    
                    if (CurrentSettings.ShowFavoritesOfMember)
                    {
                        var itemCount = CurrentSettings.MemberFavoritesWareCount;
                        // A setting of -1 means seven items; any other value, including 0, is
                        // passed to the service as is.
                        if (itemCount == -1)
                        {
                            itemCount = 7;
                        }
                        memberOverview.FavoriteWares = memberService.GetFavoriteWares(id, itemCount);
                    }

                    if (CurrentSettings.MemberDescriptionBoardShowDiscountGroupRemainingShares)
                    {
                        var shares = DiscountGroupController.GetRemainingShares(id);
                        if (shares != null && shares.Count > 0)
                        {
                            // Uses only the first share's UsageCount. A negative count is shown as
                            // a fixed word instead of a number, and the text is padded with seven
                            // leading spaces.
                            memberOverview.MemberShareTime = string.Format("       {0} عدد", shares[0].UsageCount < 0 ? "نامحدود" : shares[0].UsageCount.ToString());
                            foreach (var share in shares)
                            {
                                // MemberRemainingShare starts as null, and += treats null as
                                // empty. Every entry, the last one included, is followed by " - ".
                                // For shares A with Count 3 and B with Count -1, the result is "
                                // A: 3 <unit> -        B: <word> <unit> - ".
                                memberOverview.MemberRemainingShare += string.Format("       {0}: {1} عدد", share.Title, share.Count < 0 ? "نامحدود" : share.Count.ToString()) + " - ";

                            }
                        }
                    }
                }
                return memberOverview;
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static List<Region> GetAllRegion()
        {
            try
            {
                return Controller.GetService<IRegionService>().GetAll();
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static List<MemberKind> GetAllMemberKind()
        {
            try
            {
                return Controller.GetService<IMemberKindService>().GetAll();
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static List<MemberIntroductionMethod> GetAllMemberIntroductionMethod()
        {
            try
            {
                return Controller.GetService<IMemberIntroductionMethodService>().GetAll();
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static int GetDebtorCount()
        {
            try
            {
                return Controller.GetService<IMemberService>().GetTotalDebtMemberCount();
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// The service returns one row per debtor invoice, and each row carries a TotalCount.
        /// totalRecords is taken from the first row, or 0 when there are none. If the service call
        /// throws, totalRecords keeps the caller's value.
        /// </summary>
        public static List<DebtorMember> GetDebtorMembers(int index, int take, string find, ref int totalRecords)
        {
            try
            {
                var dbDebtorMember = Controller.GetService<IMemberService>().GetDebtorMember(index, take, find);

                totalRecords = dbDebtorMember.FirstOrDefault()?.TotalCount ?? 0;

                // Rows are grouped on both MemberId and MemberName, so one id stored under two
                // different names yields two entries. For example, rows (5,"A",10,100),
                // (5,"A",11,50) and (7,"B",12,20) give member 5 with invoices 10 and 11, and
                // member 7 with invoice 12.
                var res = dbDebtorMember.GroupBy(b => new { b.MemberId, b.MemberName }, b => new { b.FactureId, b.FacturePrice })
                    .Select(g => new { MemberId = g.Key.MemberId, MemberName = g.Key.MemberName, Factures = g.Select(a => new { a.FactureId, a.FacturePrice }).ToList() });

                List<DebtorMember> debtorMembers = new List<DebtorMember>();

                // res is a deferred query, and this loop runs it once. Each group is copied into a
                // DebtorMember with a newly created invoice list.
                foreach (var member in res)
                {
                    DebtorMember debtorMember = new DebtorMember();
                    debtorMember.DebtorMemberInvoices = new List<DebtorMemberInvoice>();
                    debtorMember.MemberId = member.MemberId;
                    debtorMember.MemberName = member.MemberName;
                    foreach (var memberInvoice in member.Factures)
                    {
                        debtorMember.DebtorMemberInvoices.Add(new DebtorMemberInvoice { FacturePrice = memberInvoice.FacturePrice, FactureId = memberInvoice.FactureId });
                    }
                    debtorMembers.Add(debtorMember);
                }
                return debtorMembers;
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static MemberSummeryWithStatus CheckDuplicatePhoneAndMobile(string phone)
        {
            try
            {
                // A null or empty phone returns null without calling the service, so null means
                // both "no input" and "no duplicate".
                if (string.IsNullOrEmpty(phone))
                {
                    return null;
                }
                // dblist is read with Count, so it must be a collection. When it has several
                // matches, only the first is returned.
                var dblist = Controller.GetService<IMemberService>().CheckDuplicatePhoneAndMobile(phone);
                if (dblist.Count > 0)
                {
                    return dblist.FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public List<MemberAddress> GetAllMemberAddresses(System.Linq.Expressions.Expression<Func<MemberAddress, bool>> filter)
        {
            try
            {
                // The caller's expression goes straight to GetMany, so the caller's filter alone
                // decides which addresses come back.
                return Controller.GetService<IMemberAddressService>().GetMany(filter);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public MemberAddress AddNewMemberAddress(MemberAddress entity)
        {
            try
            {
                return Controller.GetService<IMemberAddressService>().Add(entity);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public MemberAddress EditMemberAddress(MemberAddress entity)
        {
            try
            {
                return Controller.GetService<IMemberAddressService>().Edit(entity);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public List<MemberPhone> GetAllMemberPhones(System.Linq.Expressions.Expression<Func<MemberPhone, bool>> filter)
        {
            try
            {
                // Same pass-through as GetAllMemberAddresses, for phones.
                return Controller.GetService<IMemberPhoneService>().GetMany(filter);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public MemberPhone AddNewMemberPhone(MemberPhone entity)
        {
            try
            {
                return Controller.GetService<IMemberPhoneService>().Add(entity);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public MemberPhone EditMemberPhone(MemberPhone entity)
        {
            try
            {
                return Controller.GetService<IMemberPhoneService>().Edit(entity);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }

        public static List<Model.Members.EntityModels.Member> GetMembers(List<int> Ids)
        {
            try
            {
                // The Ids list goes to the service unchanged; what comes back for an empty list or
                // for duplicate ids depends on the service.
                return Controller.GetService<IMemberService>().GetMembers(Ids);
            }
            catch (Exception e)
            {
                Logger.Error("WPF-BLL", e);
                throw new ApplicationException(e.Message);
            }
        }
    }
}
