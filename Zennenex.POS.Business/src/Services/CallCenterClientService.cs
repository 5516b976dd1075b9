/*
 * Receives facture add, edit and delete requests from the central call-center server and stages
 * each one as a temporary facture plus an incoming message that waits for a local accept or
 * reject. Before staging, it fetches from the server proxy any member, ware, ware category,
 * description, member kind, introduction method or region that the local database lacks, and
 * stores each under the server's id. The Accept and Reject methods turn the staged temp facture
 * into a real facture, or discard it, and then queue an outgoing message for the same server
 * facture id. The Send methods report those queued messages back to the server and mark each one
 * as sent or failed. The usual order of calls for one server id is AddFacture, EditFacture or
 * DeleteFacture, then the matching Accept or Reject, then the Send call for the queued message.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Business.Setting;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using Zennenex.POS.Model.CallCenter;
using CallCenterIncomingMessage = Zennenex.POS.Model.CallCenterIncomingMessage;
using CallCenterMessage = Zennenex.POS.Model.CallCenterMessage;
using System;

namespace Zennenex.POS.Business.Services
{
    public class CallCenterClientService : Interfaces.ICallCenterClientService
    {
        /// <summary>
        /// Used only by the sync methods to fetch master data (members, wares, descriptions and so
        /// on) from the server.
        /// </summary>
        private WebServiceClients.ZennenexCallCenterServer.Proxy _serverProxy = new WebServiceClients.ZennenexCallCenterServer.Proxy();

        /// <summary>
        /// Holds staged factures, keyed by server facture id through ServerId, until a local accept
        /// or reject removes them.
        /// </summary>
        private TempFactureService _tempFactureService = new TempFactureService();
        private FactureService _factureService = new FactureService();
        /// <summary>
        /// Incoming messages record which server facture is waiting for a decision and which temp
        /// facture holds its staged content.
        /// </summary>
        private CallCenterIncomingMessageService _incomingMessageService = new CallCenterIncomingMessageService();
        /// <summary>
        /// Outgoing messages queued for the server; GetNextMessage reads them and the Send methods
        /// mark them as sent or failed.
        /// </summary>
        private CallCenterMessageService _messageService = new CallCenterMessageService();

        private IMemberService _memberService = new MemberService();
        private IMemberKindService _memberKindService = new MemberKindService();
        private IMemberIntroductionMethodService _memberIntroductionMethodService = new MemberIntroductionMethodService();
        private IRegionService _regionService = new RegionService();

        private IMenuService _menuService = new MenuService();
        private IWareCategoryService _wareCategoryService = new WareCategoryService();
        private IWareService _wareService = new WareService();
        private IDescriptionService _descriptionService = new DescriptionService();

        /// <summary>
        /// Used only by the Send methods to report outcomes to the server; the sync methods use
        /// _serverProxy instead.
        /// </summary>
        private WebServiceClients.ZennenexCallCenterServer.Proxy _callCenterServerProxy = new WebServiceClients.ZennenexCallCenterServer.Proxy();

        #region Incoming

        /// <summary>
        /// Dependencies are synced before the temp facture is built, so that the member, ware and
        /// description ids it references already exist locally. A new AddFactureRequest with
        /// pending type Add is added without checking for a message that is already pending for
        /// this server id.
        /// </summary>
        public void AddFacture(WebServiceClients.ZennenexCallCenterClient.Facture facture)
        {
            manageDependencies(facture);

            var tempFacture = createTempFacture(facture);

            CallCenterIncomingMessage newMessage = new CallCenterIncomingMessage()
            {
                MessageTypeId = (int)MessageTypes.AddFactureRequest,
                ServerFactureId = facture.Id,
                TempFactureId = tempFacture.Id,
                PendingTypeId = (int)PendingTypes.Add
            };

            _incomingMessageService.Add(newMessage);
        }

        /// <summary>
        /// Stages the new content as a fresh temp facture, then either repoints the pending message
        /// at it or adds a new message, so one edit adds at most one message.
        /// </summary>
        public void EditFacture(WebServiceClients.ZennenexCallCenterClient.Facture facture)
        {
            manageDependencies(facture);

            var tempFacture = createTempFacture(facture);

            CallCenterIncomingMessage lastMessage = _incomingMessageService.GetNotProcessedMessage(facture.Id); // آیا چنین فاکتوری با چنین پاسخی منتظر تأیید وجود دارد
            Model.Facture outerFacture = _factureService.GetByServerId(facture.Id); // آیا این فاکتور پاسخی تأیید شده است

            if (lastMessage != null) // پاسخ آن تأیید نشده
            {
                // The old temp id is captured before it is overwritten, so that the superseded
                // temp facture can be deleted once the message points at the new one.
                int lastTempFactureId = lastMessage.TempFactureId.Value;
                lastMessage.MessageTypeId = (int)MessageTypes.EditFactureRequest;
                lastMessage.TempFactureId = tempFacture.Id;

                // A pending Add stays an Add because that facture was never accepted locally and
                // approval must still insert it. For example, if an Add is pending and an Edit
                // arrives, the message type becomes EditFactureRequest while the pending type
                // stays Add; AcceptAddFacture then reports EditFactureAccepted.
                if (lastMessage.PendingTypeId == (int)PendingTypes.Add)
                    lastMessage.PendingTypeId = (int)PendingTypes.Add;
                else
                    lastMessage.PendingTypeId = (int)PendingTypes.Edit;

                // The message is updated before the old temp facture is deleted, so it points at
                // the new temp row first.
                _incomingMessageService.Update(lastMessage);

                _tempFactureService.Delete(lastTempFactureId);
            }
            else
            {
                // With nothing pending, the pending type depends on whether an accepted local
                // facture with this server id exists: none gives Add (approval inserts it), one
                // gives Edit (approval overwrites it).
                CallCenterIncomingMessage newMessage = new CallCenterIncomingMessage()
                {
                    MessageTypeId = (int)MessageTypes.EditFactureRequest,
                    ServerFactureId = facture.Id,
                    TempFactureId = tempFacture.Id,
                    PendingTypeId = outerFacture == null ? (int)PendingTypes.Add : (int)PendingTypes.Edit
                };

                _incomingMessageService.Add(newMessage);
            }
        }

        /// <summary>
        /// Handles four cases. An accepted facture with nothing pending queues a delete request.
        /// Nothing local at all is acknowledged at once. A pending, never-accepted Add is dropped
        /// and acknowledged. Any other pending message is replaced by a delete request.
        /// </summary>
        public void DeleteFacture(int serverFactureId)
        {
            CallCenterIncomingMessage lastMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId); // آیا چنین فاکتوری با چنین پاسخی منتظر تأیید وجود دارد
            Model.Facture outerFacture = _factureService.GetByServerId(serverFactureId); // آیا این فاکتور پاسخی تأیید شده است

            // Built up front but stored only in the branches that need staff approval.
            CallCenterIncomingMessage newMessage = new CallCenterIncomingMessage()
            {
                MessageTypeId = (int)MessageTypes.DeleteFactureRequest,
                ServerFactureId = serverFactureId,
                PendingTypeId = (int)PendingTypes.Delete
            };

            // The facture was accepted and has no open request, so deleting it needs approval
            // through AcceptDeleteFacture.
            if (lastMessage == null && outerFacture != null)
            {
                _incomingMessageService.Add(newMessage);
            }
            else
            {
                // With neither a pending message nor an accepted facture, there is nothing local
                // to remove, so DeleteFactureAccepted is queued straight away without approval.
                if (lastMessage == null)
                {
                    CallCenterMessage message = new CallCenterMessage();
                    message.MessageTypeId = (int)MessageTypes.DeleteFactureAccepted;
                    message.CreateDate = DateTime.Now;
                    message.ForeignId = serverFactureId;

                    _messageService.Add(message);
                }
                else
                {
                    // The facture exists only as staged data, so both the temp facture and its
                    // message are removed and the delete is acknowledged without staff approval.
                    if (lastMessage.PendingTypeId == (int)PendingTypes.Add) // صدور فاکتوری که هنوز تأیید ظدور آن ارسال نش ده است
                    {
                        _tempFactureService.Delete(lastMessage.TempFactureId.Value); // فاکتور جدید را پاک کن
                        _incomingMessageService.Delete(lastMessage.Id); // پاسخ را پاک کن

                        CallCenterMessage message = new CallCenterMessage();
                        message.MessageTypeId = (int)MessageTypes.DeleteFactureAccepted;
                        message.CreateDate = DateTime.Now;
                        message.ForeignId = serverFactureId;

                        CallCenterMessage deleteCenterMessage = message;
                        _messageService.Add(deleteCenterMessage);
                    }
                    else
                    {
                        // A pending Edit or Delete targets an accepted facture, so it is discarded and
                        // replaced by a delete request that staff must approve.
                        _incomingMessageService.Delete(lastMessage.Id);
                        _incomingMessageService.Add(newMessage);
                    }
                }
            }
        }

        /// <summary>
        /// پس از دریافت فاکتور از برنامه مرکزی، چک می شود که آیا دستگاه سرور دارای تمام این اطلاعات هست یا خیر و در صورت نداشتن از سرور آن ها را دریافت می نماید
        /// </summary>
        /// <param name="facture"></param>
        private void manageDependencies(WebServiceClients.ZennenexCallCenterClient.Facture facture)
        {
            Member otherSideMember = this.syncMember(facture.MemberId);

            foreach (var container in facture.FactureContainers)
            {
                if (_wareService.Exists(container.WareId) == false)
                    this.syncWare(container.WareId);

                foreach (var containerDescription in container.FactureContainerDescriptions)
                {
                    if (_descriptionService.Exists(containerDescription.DescriptionId) == false)
                        this.syncDescription(containerDescription.DescriptionId);
                }
            }
        }

        /// <summary>
        /// Referenced member kind, introduction method and region are synced before the member is
        /// saved, and only when the id is set and missing locally. The local member keeps the
        /// server's id, takes the call-center menu as its default menu, is flagged as coming from
        /// the call center, and gets the current time as JoinDate on both the update and the insert
        /// path.
        /// </summary>
        private Member syncMember(int id)
        {
            var otherSideMember = _serverProxy.GetMember(id);

            if (otherSideMember.MemberKindId.HasValue)
                if (_memberKindService.Exists(otherSideMember.MemberKindId.Value) == false)
                    this.syncMemberKind(otherSideMember.MemberKindId.Value);

            if (otherSideMember.IntroductionMethodId.HasValue)
                if (_memberIntroductionMethodService.Exists(otherSideMember.IntroductionMethodId.Value) == false)
                    this.syncMemberIntroductionMethod(otherSideMember.IntroductionMethodId.Value);

            if (otherSideMember.RegionId.HasValue)
                if (_regionService.Exists(otherSideMember.RegionId.Value) == false)
                    this.syncRegion(otherSideMember.RegionId.Value);

            var member = new Member()
            {
                Id = otherSideMember.Id,
                Address = otherSideMember.Address,
                BirthdateDay = otherSideMember.BirthdateDay,
                BirthdateMonth = otherSideMember.BirthdateMonth,
                BirthdateYear = otherSideMember.BirthdateYear,
                BirthdaySmsIsActive = otherSideMember.BirthdaySmsIsActive,
                CompoundDiscountDaysCount = otherSideMember.CompoundDiscountDaysCount,
                CompoundDiscountIsActive = otherSideMember.CompoundDiscountIsActive,
                CompoundDiscountNextPurchaseDiscountPercent = otherSideMember.CompoundDiscountNextPurchaseDiscountPercent,
                CompoundDiscountPercent = otherSideMember.CompoundDiscountPercent,
                CompoundDiscountPrice = otherSideMember.CompoundDiscountPrice,
                DefaultDeliveryPaymentPrice = otherSideMember.DefaultDeliveryPaymentPrice,
                DefaultDiscountPercent = otherSideMember.DefaultDiscountPercent,
                DefaultDriverSharePrice = otherSideMember.DefaultDriverSharePrice,
                DefaultMenuId = Settings.CallCenterClientMenuId,
                Descriptions = otherSideMember.Descriptions,
                EventDate = otherSideMember.EventDate,
                EventName = otherSideMember.EventName,
                IntroductionMethodId = otherSideMember.IntroductionMethodId,
                IsFromCallCenter = true,
                JoinDate = DateTime.Now,
                MemberKindId = otherSideMember.MemberKindId,
                Mobile = otherSideMember.Mobile,
                Name = otherSideMember.Name,
                NationalCode = otherSideMember.NationalCode,
                RegionId = otherSideMember.RegionId,
                Tell = otherSideMember.Tell
            };

            // Upserts by id: an existing row with the same id is updated, otherwise the member is
            // inserted with the server's id, so the facture's MemberId matches a local row.
            if (_memberService.IsIdExists(member.Id) == true)
                member = _memberService.Update(member);
            else
                member = _memberService.AddWithIdentity(member);

            return member;
        }

        /// <summary>
        /// Insert only; callers call this only after Exists has returned false for the id.
        /// </summary>
        private void syncMemberKind(int id)
        {
            var otherSideMemberKind = _serverProxy.GetMemberKind(id);
            MemberKind memberKind = new MemberKind()
            {
                Id = otherSideMemberKind.Id,
                Name = otherSideMemberKind.Name
            };

            _memberKindService.AddWithIdentity(memberKind);
        }

        /// <summary>
        /// Insert only; syncMember calls this only when the id is set and missing locally.
        /// </summary>
        private void syncMemberIntroductionMethod(int id)
        {
            var otherSideMemberIntroductionMethod = _serverProxy.GetMemberIntroductionMethod(id);
            MemberIntroductionMethod memberIntroductionMethod = new MemberIntroductionMethod()
            {
                Id = otherSideMemberIntroductionMethod.Id,
                Name = otherSideMemberIntroductionMethod.Name
            };

            _memberIntroductionMethodService.AddWithIdentity(memberIntroductionMethod);
        }

        /// <summary>
        /// Insert only; nullable prices from the server are stored as 0 when they are absent.
        /// </summary>
        private void syncRegion(int id)
        {
            var otherSideRegion = _serverProxy.GetRegion(id);
            Region region = new Region()
            {
                Id = otherSideRegion.Id,
                Name = otherSideRegion.Name,
                Descriptions = otherSideRegion.Descriptions,
                DeliveryPaymentPrice = otherSideRegion.DeliveryPaymentPrice.HasValue ? otherSideRegion.DeliveryPaymentPrice.Value : 0,
                DriverSharePrice = otherSideRegion.DriverSharePrice.HasValue ? otherSideRegion.DriverSharePrice.Value : 0
            };

            _regionService.AddWithIdentity(region);
        }

        /// <summary>
        /// The category is synced first because the new ware refers to it by WareCategoryId. The
        /// ware is then inserted with the server's id and a fixed GiveFoodPlaceId of 1, and it is
        /// added to the call-center menu with the server's prices unless that menu already contains
        /// it.
        /// </summary>
        private void syncWare(int id)
        {
            var otherSideWare = _serverProxy.GetWare(id);

            if (_wareCategoryService.Exists(otherSideWare.WareCategoryId) == false)
                this.syncWareCategory(otherSideWare.WareCategoryId);

            Ware ware = new Ware()
            {
                Id = otherSideWare.Id,
                Name = otherSideWare.Name,
                Barcode = otherSideWare.Barcode,
                CreateDate = otherSideWare.CreateDate,
                Descriptions = otherSideWare.Descriptions,
                GiveFoodPlaceId = 1,
                IsActive = otherSideWare.IsActive,
                KeyboardShortcut = otherSideWare.KeyboardShortcut,
                Price = otherSideWare.Price,
                Price2 = otherSideWare.Price2,
                Size = otherSideWare.Size,
                WareCategoryId = otherSideWare.WareCategoryId
            };

            _wareService.AddWithIdentity(ware);

            if (_menuService.Exists(Settings.CallCenterClientMenuId, otherSideWare.Id) == false) // در صورتی که این کالا در منوی تماس تلفنی با تماس گیرنده موجود نباشد آن ار اضافه می کنیم
            {
                // The menu row copies both server prices, so the ware can be sold from the
                // call-center menu at the server's prices.
                Model.MenuContainer newMenuContainer = new Model.MenuContainer()
                {
                    MenuId = Settings.CallCenterClientMenuId,
                    WareId = otherSideWare.Id,
                    Price = otherSideWare.Price,
                    Price2 = otherSideWare.Price2
                };

                _menuService.AddMenuContainer(newMenuContainer);
            }
        }

        /// <summary>
        /// Insert only; syncWare calls this only when the category id is missing locally.
        /// </summary>
        private void syncWareCategory(int id)
        {
            var otherSideWareCategory = _serverProxy.GetWareCategory(id);
            WareCategory wareCategory = new WareCategory()
            {
                Id = otherSideWareCategory.Id,
                IsActive = otherSideWareCategory.IsActive,
                Name = otherSideWareCategory.Name,
                WareCategoryTypeId = otherSideWareCategory.WareCategoryTypeId
            };

            _wareCategoryService.AddWithIdentity(wareCategory);
        }

        /// <summary>
        /// Insert only; manageDependencies calls this only when the description id is missing
        /// locally.
        /// </summary>
        private void syncDescription(int id)
        {
            var otherSideDescription = _serverProxy.GetDescription(id);
            Description description = new Description()
            {
                Id = otherSideDescription.Id,
                Name = otherSideDescription.Name,
                Price = otherSideDescription.Price
            };

            _descriptionService.AddWithIdentity(description);
        }

        /// <summary>
        /// Copies the server facture's header and items into a temp facture and saves it. ServerId
        /// is set to the server facture id, which Accept and Reject later use to find this row.
        /// Service tax is forced to zero, the output id is fixed at 1, and the source is marked as
        /// call center. The callers read Id from the returned object to link the incoming message.
        /// </summary>
        private TempFacture createTempFacture(WebServiceClients.ZennenexCallCenterClient.Facture facture)
        {
            var tempFacture = new TempFacture()
            {
                Address = facture.Address,
                Date = facture.Date,
                DeliveryPaymentPrice = facture.DeliveryPaymentPrice,
                Descriptions = facture.Descriptions,
                DescriptionsTotalPrice = facture.DescriptionsTotalPrice,
                DiscountPercent = facture.DiscountPercent,
                DiscountPrice = facture.DiscountPrice,
                DriverSharePrice = facture.DriverSharePrice,
                FactureOutputId = 1,
                MemberId = facture.MemberId,
                ServerId = facture.Id,
                ServiceKind = (int)Model.Facture.ServiceKinds.Restaurant, // خدمات رستوران فعال باشد
                ServiceTaxPercent = 0,
                ServiceTaxPrice = 0,
                SourceTypeId = (int)Model.Facture.FactureSourceTypeIds.CallCenter,
                TaxPercent = facture.TaxPercent,
                TaxPrice = facture.TaxPrice,
                TotalPrice = facture.TotalPrice,
                WaresTotalPrice = facture.WaresTotalPrice
            };

            foreach (var container in facture.FactureContainers)
            {
                // Every staged item is placed on the call-center menu, the same menu syncWare adds
                // missing wares to.
                var tempFactureContainer = new TempFactureContainer()
                {
                    MenuId = Settings.CallCenterClientMenuId,
                    Quantity = container.Quantity,
                    UnitPrice = container.UnitPrice,
                    WareId = container.WareId
                };

                foreach (var containerDescription in container.FactureContainerDescriptions)
                {
                    TempFactureContainerDescription tempContainerDescription = new TempFactureContainerDescription()
                    {
                        DescriptionId = containerDescription.DescriptionId,
                        Price = containerDescription.Price
                    };

                    tempFactureContainer.TempFactureContainerDescriptions.Add(tempContainerDescription);
                }

                tempFacture.TempFactureContainers.Add(tempFactureContainer);
            }

            tempFacture = _tempFactureService.Add(tempFacture);
            return tempFacture;
        }

        /// <summary>
        /// Inserts a real facture built from the staged temp facture, removes the temp facture and
        /// the pending message, then queues the acceptance for the server. The staged row must
        /// exist for this server id, because createFactureFromTempFacture reads its fields
        /// directly.
        /// </summary>
        public int AcceptAddFacture(int serverFactureId)
        {
            TempFacture tempFacture = _tempFactureService.GetByServerId(serverFactureId);

            Model.Facture facture = createFactureFromTempFacture(tempFacture);
            _factureService.Insert(facture);

            _tempFactureService.DeleteByServerId(serverFactureId);

            // حذف پیام های ورودی
            CallCenterIncomingMessage lastmessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (lastmessage != null)
                _incomingMessageService.Delete(lastmessage.Id);

            // The default is AddFactureAccepted. When the pending message was rewritten by
            // EditFacture while still an Add, its type is EditFactureRequest, so the server is
            // told EditFactureAccepted even though a new local facture was inserted.
            MessageTypes messageType = MessageTypes.AddFactureAccepted;
            if (lastmessage != null)
            {
                if (lastmessage.MessageTypeId == (int)MessageTypes.AddFactureRequest)
                    messageType = MessageTypes.AddFactureAccepted;
                else
                    messageType = MessageTypes.EditFactureAccepted;
            }

            // ارسال پیام به برنامه مرکزی
            CallCenterMessage message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)messageType
            };

            _messageService.Add(message);

            return facture.Id;
        }

        /// <summary>
        /// Only staged data is discarded; no local facture is touched. The server receives the
        /// reject reason id and description in the queued message.
        /// </summary>
        public void RejectAddFacture(int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            _tempFactureService.DeleteByServerId(serverFactureId);

            // حذف پیام های ورودی
            CallCenterIncomingMessage lastMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (lastMessage != null)
                _incomingMessageService.Delete(lastMessage.Id);

            // ارسال پیام به برنامه مرکزی
            CallCenterMessage message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.AddFactureRejected,
                RejectReasonId = rejectReasonId,
                RejectDescriptions = rejectDescription
            };

            _messageService.Add(message);
        }

        /// <summary>
        /// Requires an accepted local facture with this server id. The rebuilt facture takes that
        /// facture's local id so that Edit overwrites it. Date becomes the current time and the
        /// print and payment fields are reset by createFactureFromTempFacture.
        /// </summary>
        public int AcceptEditFacture(int serverFactureId)
        {
            var oldFacture = _factureService.GetByServerId(serverFactureId);

            TempFacture tempFacture = _tempFactureService.GetByServerId(serverFactureId);
            Model.Facture facture = createFactureFromTempFacture(tempFacture);
            // Without this line the rebuilt facture would carry no local id and Edit could not
            // target the existing row.
            facture.Id = oldFacture.Id;
            _factureService.Edit(facture);

            _tempFactureService.DeleteByServerId(serverFactureId);

            // حذف پیام های ورودی
            CallCenterIncomingMessage lastMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (lastMessage != null)
                _incomingMessageService.Delete(lastMessage.Id);

            // ارسال پیام به برنامه مرکزی
            CallCenterMessage message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.EditFactureAccepted
            };

            _messageService.Add(message);

            return oldFacture.Id;
        }

        /// <summary>
        /// Drops the staged edit and its message; the accepted facture stays as it was. The
        /// rejection is queued with its reason.
        /// </summary>
        public void RejectEditFacture(int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            _tempFactureService.DeleteByServerId(serverFactureId);

            // حذف پیام های ورودی
            CallCenterIncomingMessage lastMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (lastMessage != null)
                _incomingMessageService.Delete(lastMessage.Id);

            // ارسال پیام به برنامه مرکزی
            CallCenterMessage message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.EditFactureRejected,
                RejectReasonId = rejectReasonId,
                RejectDescriptions = rejectDescription
            };

            _messageService.Add(message);
        }

        /// <summary>
        /// Deletes the accepted local facture found by server id through DeleteFacture, clears the
        /// pending message and queues DeleteFactureAccepted. Requires such a facture to exist,
        /// since facture.Id is read without a null check.
        /// </summary>
        public int AcceptDeleteFacture(int serverFactureId)
        {
            var facture = _factureService.GetByServerId(serverFactureId);
            _factureService.DeleteFacture(facture.Id);

            // حذف پیام های ورودی
            CallCenterIncomingMessage lastMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (lastMessage != null)
                _incomingMessageService.Delete(lastMessage.Id);

            // ارسال پیام به برنامه مرکزی
            CallCenterMessage message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.DeleteFactureAccepted
            };

            _messageService.Add(message);

            return facture.Id;
        }

        #endregion Incoming

        #region Outcoming

        /// <summary>
        /// Builds an unsaved facture from staged data. Date is the current time rather than the
        /// staged date, the financial year and user come from Settings, and all print, payment and
        /// delivery state starts cleared. Items get RowNumber from 1 in container order, and each
        /// item's DescriptionPrice is the sum of its description prices.
        /// </summary>
        private Model.Facture createFactureFromTempFacture(TempFacture tempFacture)
        {
            var facture = new Model.Facture()
            {
                Address = tempFacture.Address,
                Date = DateTime.Now,
                DeliveryPaymentPrice = tempFacture.DeliveryPaymentPrice,
                Descriptions = tempFacture.Descriptions,
                DescriptionsTotalPrice = tempFacture.DescriptionsTotalPrice,
                DiscountPercent = tempFacture.DiscountPercent,
                DiscountPrice = tempFacture.DiscountPrice,
                DriverSharePrice = tempFacture.DriverSharePrice,
                FactureOutputId = 1,
                FacturePrintCount = 0, //Don't Remove
                FinancialYearId = Settings.ActiveFinancialYearId,
                HasDiscountGroup = false,
                IsDebit = false, //Don't Remove
                IsDeleted = false, //Don't Remove
                IsDelivered = false,
                IsPaidOff = false,
                IsReserved = false, //Don't Remove
                IsSavedForAccounting = false, //Don't Remove
                MemberId = tempFacture.MemberId,
                OrderPrintCount = 0, //Don't Remove
                PaidOffByBankPosPrice = 0, //Don't Remove
                PaidOffByCompanyCardPrice = 0, //Don't Remove
                ServerId = tempFacture.ServerId,
                ServiceKind = (int)Model.Facture.ServiceKinds.Restaurant,
                ServiceTaxPercent = tempFacture.ServiceTaxPercent,
                ServiceTaxPrice = tempFacture.ServiceTaxPrice,
                SourceTypeId = (int)Model.Facture.FactureSourceTypeIds.CallCenter,
                TaxPercent = tempFacture.TaxPercent,
                TaxPrice = tempFacture.TaxPrice,
                EarnestMoneyPrice = 0,
                UserId = Settings.CurrentUserId,
                WaresTotalPrice = tempFacture.WaresTotalPrice,
                RoundedPrice = 0
            };

            int rowNumber = 1;
            foreach (Model.TempFactureContainer tempContainer in tempFacture.TempFactureContainers)
            {
                var container = new Model.FactureContainer()
                {
                    Descriptions = tempContainer.Descriptions,
                    MenuId = Settings.CallCenterClientMenuId,
                    Quantity = tempContainer.Quantity,
                    RowNumber = rowNumber++,
                    UnitPrice = tempContainer.UnitPrice,
                    WareId = tempContainer.WareId
                };

                // For example, descriptions priced 5000 and 3000 give DescriptionPrice 8000, while
                // each description row keeps its own price as UnitPrice.
                int containerDescriptionPrice = 0;
                foreach (TempFactureContainerDescription tempContainerDescription in tempContainer.TempFactureContainerDescriptions)
                {
                    containerDescriptionPrice += tempContainerDescription.Price;

                    Model.FactureContainerDescription containerDescription = new Model.FactureContainerDescription()
                    {
                        DescriptionId = tempContainerDescription.DescriptionId,
                        UnitPrice = tempContainerDescription.Price
                    };

                    container.FactureContainerDescriptions.Add(containerDescription);
                }

                container.DescriptionPrice = containerDescriptionPrice;

                facture.FactureContainers.Add(container);
            }

            return facture;
        }

        /// <summary>
        /// Returns the first queued message not yet marked as sent; the caller picks the Send
        /// method that matches its MessageTypeId.
        /// </summary>
        public CallCenterMessage GetNextMessage() // گرفتن اولین پیام ارسال نشده
        {
            return _messageService.GetFirstNotSentMessage();
        }

        /// <summary>
        /// The message is marked as sent only after the proxy call returns. Any exception is
        /// caught, its full text is stored against the message, and false is returned, so the
        /// caller learns about the failure without an exception.
        /// </summary>
        public bool SendAddFactureAcceptedMessage(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                _callCenterServerProxy.AddFactureAccepted(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same send pattern as the accept case, but it also passes the reject reason id and
        /// description to the server.
        /// </summary>
        public bool SendAddFactureRejectedMessage(int messageId, int branchId, int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            try
            {
                _callCenterServerProxy.AddFactureRejected(branchId, serverFactureId, rejectReasonId, rejectDescription);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same send pattern: the message is marked as sent only after the proxy call succeeds, and
        /// a failure is recorded with its exception text.
        /// </summary>
        public bool SendEditFactureAcceptedMessage(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                _callCenterServerProxy.EditFactureAccepted(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same send pattern, with the reject reason passed through to the server.
        /// </summary>
        public bool SendEditFactureRejectedMessage(int messageId, int branchId, int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            try
            {
                _callCenterServerProxy.EditFactureRejected(branchId, serverFactureId, rejectReasonId, rejectDescription);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same send pattern, used for deletes that were approved locally and for those
        /// acknowledged at once by DeleteFacture.
        /// </summary>
        public bool SendDeleteFactureAcceptedMessage(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                _callCenterServerProxy.DeleteFactureAccepted(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same send pattern for the delivery notice queued by SetFactureDelivered.
        /// </summary>
        public bool SendFactureDeliveredMessage(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                _callCenterServerProxy.FactureDelivered(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same send pattern for the payment notice queued by SetFacturePaidOff.
        /// </summary>
        public bool SendFacturePaidOffMessage(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                _callCenterServerProxy.FacturePaidOff(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Only queues the delivery notice for the server; no local facture state is changed here.
        /// </summary>
        public void SetFactureDelivered(int serverFactureId)
        {
            CallCenterMessage message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.FactureDelivered
            };

            _messageService.Add(message);
        }

        /// <summary>
        /// Only queues the payment notice for the server; no local facture state is changed here.
        /// </summary>
        public void SetFacturePaidOff(int serverFactureId)
        {
            CallCenterMessage message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.FacturePaidOff
            };

            _messageService.Add(message);
        }

        #endregion Outcoming
    }
}
