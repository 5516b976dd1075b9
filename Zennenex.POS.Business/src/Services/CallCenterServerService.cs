/*
 * Keeps a call-center server and its branches in step over factures. When a facture is added,
 * edited or deleted, the matching method updates a CallCenterFacture state row, appends a
 * CallCenterFactureLog entry and queues a CallCenterMessage for the branch. GetNextMessage hands
 * out the first not-sent message for a branch, and the Send methods push it through a new
 * web-service Proxy, then mark the message and the row as sent or failed. Branch replies (accept,
 * reject, delivered, paid off) update the row and add a log entry. The Get methods map local menu,
 * member and lookup records into ZennenexCallCenterServer types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Model;
using EventTypes = Zennenex.POS.Model.CallCenter.EventTypes;
using MessageTypes = Zennenex.POS.Model.CallCenter.MessageTypes;
using ZennenexCallCenterServer = Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterServer;

namespace Zennenex.POS.Business.Services
{
    public class CallCenterServerService : ICallCenterServerService
    {
        /// <summary>
        /// Collaborating services are created with each instance and used directly by every method;
        /// nothing is injected, so each instance of this class works with its own copies.
        /// </summary>
        FullMenuService _menuService = new FullMenuService();
        CallCenterRejectReasonService _callCenterRejectReasonService = new CallCenterRejectReasonService();
        MemberService _memberService = new MemberService();
        RegionService _regionService= new RegionService();
        MemberIntroductionMethodService _memberIntroductionMethodService = new MemberIntroductionMethodService();
        MemberKindService _memberKindService = new MemberKindService();
        CallCenterFactureLogService _factureLogService = new CallCenterFactureLogService();
        CallCenterMessageService _messageService = new CallCenterMessageService();
        CallCenterFactureService _callCenterFactureService = new CallCenterFactureService();
        FactureService _factureService = new FactureService();

        /// <summary>
        /// ForeignId of the returned message holds the facture id, as written by FactureAdded,
        /// FactureEdited and FactureDeleted, and that is the value the Send methods expect as
        /// factureId.
        /// </summary>
        public CallCenterMessage GetNextMessage(int branchId)
        {
            return _messageService.GetFirstNotSentMessage(branchId);
        }

        /// <summary>
        /// The facture is loaded before the try, so a failure there reaches the caller and leaves
        /// the message unmarked. Inside the try, any exception from the remote AddFacture or from
        /// the two marks below marks the message unsuccessful with the exception text and returns
        /// false. If SetAddedFactureSent throws after the success mark, the message still ends up
        /// marked unsuccessful.
        /// </summary>
        public bool SendAddFactureMessage(int messageId, int branchId,int factureId)
        {
            Facture facture = _factureService.Get(factureId);

            try
            {
                // A new proxy is built for every send; none is kept between calls.
                Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy proxy = new Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy();
                proxy.AddFacture(branchId, facture);

                // The marks run only after AddFacture returns, so a remote failure never records
                // the message as sent.
                _messageService.SetMessageAsSentSuccessfull(messageId);
                _callCenterFactureService.SetAddedFactureSent(branchId, factureId);

                return true; 
            }
            catch (Exception ex)
            { 
                _messageService.SetMessageAsSentUnsuccessfull(messageId,ex.ToString());
                return false; 
            }
        }

        /// <summary>
        /// Same flow as SendAddFactureMessage, using EditFacture on the proxy and
        /// SetEditedFactureSent on the state row.
        /// </summary>
        public bool SendEditFactureMessage(int messageId, int branchId, int factureId)
        {
            Facture facture = _factureService.Get(factureId);

            try
            {
                Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy proxy = new Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy();
                proxy.EditFacture(branchId, facture);

                _messageService.SetMessageAsSentSuccessfull(messageId);
                _callCenterFactureService.SetEditedFactureSent(branchId, factureId);

                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// No facture is loaded here. The message and SetDeletedFactureSent are marked from the ids
        /// alone, and any exception marks the message unsuccessful and returns false.
        /// </summary>
        public bool SendDeleteFactureMessage(int messageId, int branchId, int factureId)
        {
            try
            {
                Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy proxy = new Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy();


                _messageService.SetMessageAsSentSuccessfull(messageId);
                _callCenterFactureService.SetDeletedFactureSent(branchId, factureId);

                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the branch's own answer. Any exception, such as an unreachable branch, also
        /// yields false, so callers cannot tell a negative reply from no reply.
        /// </summary>
        public bool SendAreYouAliveMessage(int branchId)
        {
            try
            {
                Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy proxy = new Zennenex.POS.Business.WebServiceClients.ZennenexCallCenterClient.Proxy();
                return proxy.AreYouAlive(branchId);
            }
            catch { return false; }
        }

        /// <summary>
        /// Records that a facture goes to a branch by writing one state row with AddDate, one
        /// ServerFactureAdded log entry and one ServerFactureAdded message for the sender to pick
        /// up. When branchId is omitted, it comes from the region of the facture's member.
        /// ChangeFactureBranch passes it explicitly to send the facture to a chosen branch instead.
        /// </summary>
        public void FactureAdded(int factureId, int? branchId = null)
        {
            if (branchId == null)
            {
                Region region = _factureService.Get(factureId).Member.Region;
                // If there is no region, or the region's BranchId is null, the method returns
                // before writing anything, so no message is ever queued for this facture.
                if (region == null) return;
                if (region.BranchId == null) return;
                branchId = region.BranchId;
            }

            // Add facture to callCenter
            CallCenterFacture callCenterFacture = new CallCenterFacture()
            {
                FactureId = factureId,
                BranchId = (int)branchId,                
                AddDate= DateTime.Now
            };
            _callCenterFactureService.Add(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ServerFactureAdded,                
                Date= DateTime.Now,
                BranchId = (int)branchId
            };
            _factureLogService.Add(factureLog);

            // Add message
            CallCenterMessage callCenterMessage = new CallCenterMessage()
            {
                MessageTypeId = (int)MessageTypes.ServerFactureAdded,
                ForeignId = factureId,
                CreateDate = DateTime.Now,
                BranchId = (int)branchId
            };
            _messageService.Add(callCenterMessage);
        }

        /// <summary>
        /// Starts a fresh edit cycle on the facture's active state row. Every edit flag from an
        /// earlier cycle is cleared so that only the branch's next reply is recorded. Then a
        /// ServerFactureEdited log entry and message are added for the branch stored on the row.
        /// </summary>
        public void FactureEdited(int factureId)
        {
            CallCenterFacture callCenterFacture = _callCenterFactureService.GetActiveFacture(factureId);
            callCenterFacture.IsEdited = true;
            callCenterFacture.EditDate = DateTime.Now;
            callCenterFacture.IsEditSent = false;
            callCenterFacture.EditSendDate = null;
            callCenterFacture.IsEditAccepted = false;
            // Example: after an earlier rejected edit with IsEditRejected true and
            // EditRejectReasonId 3, both are reset here to false and null. EditAcceptDate and
            // EditRejectDate are not cleared, so they keep times from the earlier cycle until they
            // are overwritten.
            callCenterFacture.IsEditRejected = false;
            callCenterFacture.EditRejectReasonId = null;
            callCenterFacture.EditRejectDescription = "";
            _callCenterFactureService.Update(callCenterFacture);
            // The branch comes from the stored row, not from the member's current region, so the
            // edit goes to the branch that received the add.
            int branchId = callCenterFacture.BranchId;

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ServerFactureEdited,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);

            // Add message
            CallCenterMessage callCenterMessage = new CallCenterMessage()
            {
                MessageTypeId = (int)MessageTypes.ServerFactureEdited,
                ForeignId = factureId,
                CreateDate = DateTime.Now,
                BranchId = branchId
            };
            _messageService.Add(callCenterMessage);
        }

        /// <summary>
        /// Marks the active state row deleted with DeleteDate, then logs and queues a
        /// ServerFactureDeleted message for the row's branch. The branch's acceptance is later
        /// matched through GetDeleted in DeleteFactureAccepted, not through Get.
        /// </summary>
        public void FactureDeleted(int factureId)
        {
            CallCenterFacture callCenterFacture = _callCenterFactureService.GetActiveFacture(factureId);
            callCenterFacture.IsDeleted = true;
            callCenterFacture.DeleteDate = DateTime.Now;            
            _callCenterFactureService.Update(callCenterFacture);
            int branchId = callCenterFacture.BranchId;

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ServerFactureDeleted,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);

            // Add message
            CallCenterMessage callCenterMessage = new CallCenterMessage()
            {
                MessageTypeId = (int)MessageTypes.ServerFactureDeleted,
                ForeignId = factureId,
                CreateDate = DateTime.Now,
                BranchId = branchId
            };
            _messageService.Add(callCenterMessage);
        }

        public CallCenterFacture GetActiveCallCenterFacture(int factureId)
        {
            return _callCenterFactureService.GetActiveFacture(factureId);
        }

        /// <summary>
        /// Rebuilds the whole call-center menu on every call from the local full menu whose id is
        /// Setting.Settings.CallCenterServerMenuId. The nested categories, wares and their
        /// description links are flattened into separate lists that refer to each other by id.
        /// </summary>
        public ZennenexCallCenterServer.Menu GetMenu()
        {
            int menuId = Setting.Settings.CallCenterServerMenuId;

            FullMenu localMenu = _menuService.GetFullMenu(menuId);
            ZennenexCallCenterServer.Menu result = new ZennenexCallCenterServer.Menu()
            {
                Descriptions = new List<ZennenexCallCenterServer.Description>(),
                WareCategories = new List<ZennenexCallCenterServer.WareCategory>(),
                WareCategoryDescriptions = new List<ZennenexCallCenterServer.WareCategoryDescription>(),
                WareDescriptions = new List<ZennenexCallCenterServer.WareDescription>(),
                Wares = new List<ZennenexCallCenterServer.Ware>()
            };

            foreach (WareCategory localWareCategory in localMenu.WareCategories)
            {
                // Null local values get defaults: IsActive becomes true and WareCategoryTypeId
                // becomes 1.
                result.WareCategories.Add(new ZennenexCallCenterServer.WareCategory()
                {
                    Id = localWareCategory.Id,
                    Name = localWareCategory.Name,
                    IsActive = localWareCategory.IsActive ?? true,
                    WareCategoryTypeId = localWareCategory.WareCategoryTypeId ?? 1
                });
                foreach (Ware localWare in localWareCategory.Wares)
                {
                    // Each ware points at the category it was listed under. Null Price, Price2 and
                    // Size become 0, and null IsActive becomes true. A null CreateDate becomes
                    // DateTime.Now, so such a ware shows a different date on each call.
                    result.Wares.Add(new ZennenexCallCenterServer.Ware()
                    {
                        Id = localWare.Id,
                        Name = localWare.Name,
                        WareCategoryId = localWareCategory.Id,
                        Price = localWare.Price ?? 0,
                        Price2 = localWare.Price2 ?? 0,
                        IsActive = localWare.IsActive ?? true,
                        Descriptions = localWare.Descriptions,
                        KeyboardShortcut = localWare.KeyboardShortcut,
                        CreateDate = localWare.CreateDate ?? DateTime.Now,
                        Size= localWare.Size??0,
                        Barcode = localWare.Barcode
                    });
                    // Each link copies its own WareId and DescriptionId rather than the enclosing
                    // ware's Id.
                    foreach (WareDescription wareDescription in localWare.WareDescriptions)
                    {
                        result.WareDescriptions.Add(new ZennenexCallCenterServer.WareDescription()
                        {
                            WareId = wareDescription.WareId,
                            DescriptionId = wareDescription.DescriptionId
                        });
                    }
                }
                foreach (WareCategoryDescription wareCategoryDescription in localWareCategory.WareCategoryDescriptions)
                {
                    result.WareCategoryDescriptions.Add(new ZennenexCallCenterServer.WareCategoryDescription()
                    {
                        WareCategoryId = wareCategoryDescription.WareCategoryId,
                        DescriptionId = wareCategoryDescription.DescriptionId                         
                    });
                }
            }
            // Descriptions come from the menu's own list, not from the ware links, and Price is
            // copied without a default.
            foreach (Description localDescription in localMenu.Descriptions)
            {
                result.Descriptions.Add(new ZennenexCallCenterServer.Description()
                {
                    Id = localDescription.Id,
                    Name = localDescription.Name,
                    Price = localDescription.Price                    
                });
            }

            return result;
        }

        /// <summary>
        /// Maps each reject reason to Id and Name; with no reasons the result is an empty list, not
        /// null.
        /// </summary>
        public List<ZennenexCallCenterServer.CallCenterRejectReason> GetRejectReasons()
        {
            List<Model.CallCenterRejectReason> reasons = _callCenterRejectReasonService.GetAll();
            List<ZennenexCallCenterServer.CallCenterRejectReason> result = new List<ZennenexCallCenterServer.CallCenterRejectReason>();

            foreach (Model.CallCenterRejectReason reason in reasons)
            {
                result.Add(new ZennenexCallCenterServer.CallCenterRejectReason()
                {
                    Id = reason.Id,
                    Name = reason.Name
                });
            }

            return result;
        }

        /// <summary>
        /// Returns null for an unknown id. Only the foreign-key ids RegionId, IntroductionMethodId
        /// and MemberKindId are copied; the related records are served separately by GetRegion,
        /// GetMemberIntroductionMethod and GetMemberKind.
        /// </summary>
        public ZennenexCallCenterServer.Member GetMember(int id)
        {
            Member member = _memberService.Get(id);
            if (member == null) return null;

            ZennenexCallCenterServer.Member result = new ZennenexCallCenterServer.Member();
            result.Address = member.Address;
            result.BirthdateDay = member.BirthdateDay;
            result.BirthdateMonth = member.BirthdateMonth;
            result.BirthdateYear = member.BirthdateYear;
            result.BirthdaySmsIsActive = member.BirthdaySmsIsActive;
            result.CompoundDiscountDaysCount = member.CompoundDiscountDaysCount;
            result.CompoundDiscountIsActive = member.CompoundDiscountIsActive;
            result.CompoundDiscountNextPurchaseDiscountPercent = member.CompoundDiscountNextPurchaseDiscountPercent;
            result.CompoundDiscountPercent = member.CompoundDiscountPercent;
            result.CompoundDiscountPrice = member.CompoundDiscountPrice;
            result.DefaultDeliveryPaymentPrice = member.DefaultDeliveryPaymentPrice;
            result.DefaultDiscountPercent = member.DefaultDiscountPercent;
            result.DefaultDriverSharePrice = member.DefaultDriverSharePrice;
            result.Descriptions = member.Descriptions;
            result.EventDate = member.EventDate;
            result.EventName = member.EventName;
            result.Id = member.Id;
            result.IntroductionMethodId = member.IntroductionMethodId;
            result.MemberKindId = member.MemberKindId;
            result.Mobile = member.Mobile;
            result.Name = member.Name;
            result.NationalCode = member.NationalCode;
            result.RegionId = member.RegionId;
            result.Tell = member.Tell;

            return result;
        }

        /// <summary>
        /// Returns null for an unknown id; the region's BranchId is not part of the result.
        /// </summary>
        public ZennenexCallCenterServer.Region GetRegion(int id)
        {
            Region region = _regionService.Get(id);
            if (region == null) return null;

            ZennenexCallCenterServer.Region result = new ZennenexCallCenterServer.Region();
            result.Id = region.Id;
            result.Name = region.Name;
            result.Descriptions = region.Descriptions;
            result.DeliveryPaymentPrice = region.DeliveryPaymentPrice;
            result.DriverSharePrice = region.DriverSharePrice;            

            return result;
        }

        /// <summary>
        /// Returns null for an unknown id, otherwise just Id and Name; GetMemberKind below follows
        /// the same shape.
        /// </summary>
        public ZennenexCallCenterServer.MemberIntroductionMethod GetMemberIntroductionMethod(int id)
        {
            MemberIntroductionMethod method = _memberIntroductionMethodService.Get(id);
            if (method == null) return null;

            ZennenexCallCenterServer.MemberIntroductionMethod result = new ZennenexCallCenterServer.MemberIntroductionMethod();
            result.Id = method.Id;
            result.Name = method.Name;

            return result;
        }

        public ZennenexCallCenterServer.MemberKind GetMemberKind(int id)
        {
            MemberKind kind = _memberKindService.Get(id);
            if (kind == null) return null;

            ZennenexCallCenterServer.MemberKind result = new ZennenexCallCenterServer.MemberKind();
            result.Id = kind.Id;
            result.Name = kind.Name;

            return result;
        }

        /// <summary>
        /// Each lookup builds the full menu through GetMenu and returns the first match or null, so
        /// looking up three wares builds the menu three times. GetWareCategory and GetDescription
        /// work the same way.
        /// </summary>
        public ZennenexCallCenterServer.Ware GetWare(int id)
        {
            ZennenexCallCenterServer.Menu menu = GetMenu();
            return menu.Wares.Where(w => w.Id == id).FirstOrDefault();
        }

        public ZennenexCallCenterServer.WareCategory GetWareCategory(int id)
        {
            ZennenexCallCenterServer.Menu menu = GetMenu();
            return menu.WareCategories.Where(wc => wc.Id == id).FirstOrDefault();
        }

        public ZennenexCallCenterServer.Description GetDescription(int id)
        {
            ZennenexCallCenterServer.Menu menu = GetMenu();
            return menu.Descriptions.Where(d => d.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Applies a branch's acceptance of an added facture. The row is found by branch and
        /// facture id; for an unknown pair the method returns without updating or logging anything.
        /// </summary>
        public void AddFactureAccepted(int branchId, int factureId)
        {
            // Set facture addIsAccept to true
            CallCenterFacture callCenterFacture = _callCenterFactureService.Get(branchId, factureId);
            if (callCenterFacture == null) return;
            callCenterFacture.IsAddAccepted = true;
            callCenterFacture.AddAcceptDate = DateTime.Now;
            _callCenterFactureService.Update(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ClientAddedFactureAccepted,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);
        }

        /// <summary>
        /// Like AddFactureAccepted, but records the rejection with reasonId and descriptions
        /// exactly as received; reasonId is not checked against GetRejectReasons.
        /// </summary>
        public void AddFactureRejected(int branchId, int factureId, int reasonId, string descriptions)
        {
            // Set facture addIsReject to true
            CallCenterFacture callCenterFacture = _callCenterFactureService.Get(branchId, factureId);
            if (callCenterFacture == null) return;
            callCenterFacture.IsAddRejected = true;
            callCenterFacture.AddRejectDate = DateTime.Now;
            callCenterFacture.AddRejectReasonId = reasonId;
            callCenterFacture.AddRejectDescription = descriptions;
            _callCenterFactureService.Update(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ClientAddedFactureRejected,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);
        }

        /// <summary>
        /// Records acceptance of the latest edit; FactureEdited cleared IsEditAccepted when that
        /// edit was queued.
        /// </summary>
        public void EditFactureAccepted(int branchId, int factureId)
        {
            // Set facture 
            CallCenterFacture callCenterFacture = _callCenterFactureService.Get(branchId, factureId);            
            if (callCenterFacture == null) return;
            callCenterFacture.IsEditAccepted = true;
            callCenterFacture.EditAcceptDate = DateTime.Now;            
            _callCenterFactureService.Update(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ClientEditedFactureAccepted,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);
        }

        /// <summary>
        /// Records rejection of the latest edit, storing the reason and text in place of the null
        /// and empty string that FactureEdited set.
        /// </summary>
        public void EditFactureRejected(int branchId, int factureId, int reasonId, string descriptions)
        {
            // Set facture 
            CallCenterFacture callCenterFacture = _callCenterFactureService.Get(branchId, factureId);            
            if (callCenterFacture == null) return;
            callCenterFacture.IsEditRejected = true;
            callCenterFacture.EditRejectDate = DateTime.Now;
            callCenterFacture.EditRejectReasonId = reasonId;
            callCenterFacture.EditRejectDescription = descriptions;            
            _callCenterFactureService.Update(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ClientEditedFactureRejected,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);
        }

        /// <summary>
        /// Uses GetDeleted instead of Get to find the row that FactureDeleted marked, then flags
        /// the deletion as accepted and logs it.
        /// </summary>
        public void DeleteFactureAccepted(int branchId, int factureId)
        {
            // Set facture 
            CallCenterFacture callCenterFacture = _callCenterFactureService.GetDeleted(branchId, factureId);
            if (callCenterFacture == null) return;
            callCenterFacture.IsDeleteAccepted = true;
            callCenterFacture.DeleteAcceptDate = DateTime.Now;
            _callCenterFactureService.Update(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ClientDeletedFactureAccepted,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);
        }

        /// <summary>
        /// Finds the row by branch and facture, returns silently if it is absent, sets the
        /// delivered flag and its date, then logs the event.
        /// </summary>
        public void FactureDelivered(int branchId, int factureId)
        {
            // Set facture 
            CallCenterFacture callCenterFacture = _callCenterFactureService.Get(branchId, factureId);
            if (callCenterFacture == null) return;
            callCenterFacture.IsDelivered = true;
            callCenterFacture.DeliverDate = DateTime.Now;
            _callCenterFactureService.Update(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ClientAcceptedFactureDelivered,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);
        }

        /// <summary>
        /// Same as FactureDelivered, setting IsPaidOff and PayoffDate and logging
        /// ClientAcceptedFacturePaidOff.
        /// </summary>
        public void FacturePaidOff(int branchId, int factureId)
        {
            // Set facture 
            CallCenterFacture callCenterFacture = _callCenterFactureService.Get(branchId, factureId);
            if (callCenterFacture == null) return;
            callCenterFacture.IsPaidOff = true;
            callCenterFacture.PayoffDate = DateTime.Now;
            _callCenterFactureService.Update(callCenterFacture);

            // Add facture log
            CallCenterFactureLog factureLog = new CallCenterFactureLog()
            {
                FactureId = factureId,
                EventTypeId = (int)EventTypes.ClientAcceptedFacturePaidOff,
                Date = DateTime.Now,
                BranchId = branchId
            };
            _factureLogService.Add(factureLog);
        }

        /// <summary>
        /// Moves a facture to another branch in three steps. FactureDeleted marks the current
        /// active row deleted and queues a delete message to the old branch. Delivery prices on the
        /// facture are then optionally replaced. Finally FactureAdded creates a new row and add
        /// message for newBranchId. Passing branchId explicitly skips the region lookup, so the new
        /// branch is used even if the member's region points elsewhere.
        /// </summary>
        public void ChangeFactureBranch(int factureId, int newBranchId, bool changeDeliveryPrices, int deliveryPaymentPrice, int driverSharePrice)
        {
            CallCenterFacture callCenterFacture = _callCenterFactureService.GetActiveFacture(factureId);

                       
            // Delete facture from originalBranch
            FactureDeleted(factureId);

            //If changeDeliveryPrices is true...
            if (changeDeliveryPrices)
                _factureService.ChangeDeliveryPrices(factureId, deliveryPaymentPrice, driverSharePrice);
            
            // Add facture to new branch
            FactureAdded(factureId, branchId: newBranchId);
        }
    }
}
