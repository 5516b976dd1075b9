/*
 * Turns call-center incoming messages into pending requests and carries out the branch's answers
 * to them. For listing and detail, each message is matched by its server facture id to a local
 * facture and a temporary facture. Whether a local facture exists decides if the request reads as
 * new, edit or delete. Each accept or reject method then changes local data, deletes the matching
 * unprocessed incoming message, and stores an outgoing CallCenterMessage carrying the outcome.
 * Local data here means adding, editing or cancelling a facture, or discarding the temporary one.
 * The global settings and current session, read once in the constructor, supply the financial year
 * and user for every facture built here.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.DataProvider;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.FactureStatus;
using Zennenex.POS.CallCenter.Data;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.Model.CallCenter.DTO;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.Model.SettingController.EntityModels;
using System;
using System.Collections.Generic;
using Zennenex.POS.TempFactures.Business.Shared;
using Zennenex.POS.TempFactures.Model;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.LegacyInventory.Business.Shared;

namespace Zennenex.POS.CallCenter.Business.Services.Client
{
    /// <summary>
    /// بیزنس لایه مربوط به سرویس درخواست های در حال انتظار هنگ مرکزی
    /// </summary>
    class PendingRequestService : IPendingRequestService
    {
        #region [ Constructors ]

        /// <summary>
        /// The injected services below are how every method reaches incoming messages, temporary
        /// factures, local factures and outgoing messages; every facture lookup in this class goes
        /// by server facture id.
        /// </summary>
        ICallCenterIncomingMessageService _incomingMessageService;
        ICallCenterMessageService _messageService;
        ITempFactureService _tempFactureService;
        IFactureService _factureService;
        /// <summary>
        /// Read once in the constructor and reused later: createFactureFromTempFacture takes the
        /// active financial year from _globalSettings, and both that method and AcceptEditFacture
        /// take the active user's Id from _currentSessionInfo.
        /// </summary>
        GlobalSetting _globalSettings;
        CurrentSessionInfo _currentSessionInfo;

        /// <summary>
        /// Receives the four data services as parameters; the setting controller is fetched
        /// separately below.
        /// </summary>
        public PendingRequestService(ICallCenterIncomingMessageService incomingMessageService,
            ITempFactureService tempFactureService, IFactureService factureService, ICallCenterMessageService messageService)
        {
            this._incomingMessageService = incomingMessageService;
            this._tempFactureService = tempFactureService;
            this._factureService = factureService;
            this._messageService = messageService;
            // The setting controller is resolved through Controller instead of the constructor
            // parameters, and its GlobalSettings and CurrentSession are captured here for later
            // calls.
            var controllerService = Controller.GetService<ISettingControllerService>();
            _globalSettings = controllerService.GlobalSettings;
            _currentSessionInfo = controllerService.CurrentSession;
        }

        #endregion

        #region [ IPendingRequestService Members ]

        /// <summary>
        /// فراخوانی درخواست های در حال انتظار
        /// </summary>
        public List<PendingRequest> GetPendingRequests(PendingTypes pendingType)
        {
            // Every incoming message is examined, and for each one both a local facture and a
            // temporary facture are fetched with Member.Region included, because the row shows the
            // member's region name; pendingType only filters which messages become rows.
            var incomingMessages = _incomingMessageService.GetAll();
            var pendingRequests = new List<PendingRequest>();
            foreach (var incomingMessage in incomingMessages)
            {
                var facture = _factureService.GetByServerId(incomingMessage.ServerFactureId, "Member.Region");
                var tempFacture = _tempFactureService.GetByServerId(incomingMessage.ServerFactureId, "Member.Region");
                var request = new PendingRequest();
                request.IncomingMessageId = incomingMessage.Id;
                request.ServerId = incomingMessage.ServerFactureId;
                request.PendingType = pendingType;
                // Selection rule per requested type: New takes New messages plus Edit messages
                // with no local facture yet, Edit takes Edit messages with a local facture, Delete
                // takes Delete messages with a local facture. For example an Edit message for
                // server id 42 with no local facture for 42 appears in the New list, not the Edit
                // list.
                if (pendingType == PendingTypes.New)
                {
                    if (incomingMessage.PendingTypeId == (int)PendingTypes.New || (incomingMessage.PendingTypeId == (int)PendingTypes.Edit && facture == null))
                    {
                        // FactureId 0 marks that there is no local facture; member, region and
                        // price come from the temporary facture, which holds the requested
                        // version.
                        request.FactureId = 0;
                        request.MemberId = tempFacture.MemberId.Value;
                        request.MemberName = tempFacture.Member.Name;
                        request.RegionId = tempFacture.Member.RegionId.Value;
                        request.RegionName = tempFacture.Member.Region.Name;
                        request.Price = tempFacture.TotalPrice.Value;
                        pendingRequests.Add(request);
                    }
                }
                else if (pendingType == PendingTypes.Edit)
                {
                    if (incomingMessage.PendingTypeId == (int)PendingTypes.Edit && facture != null)
                    {
                        // An edit row points at the existing local facture but shows the member,
                        // region and price of the temporary facture, that is, the proposed values.
                        request.FactureId = facture.Id;
                        request.MemberId = tempFacture.MemberId.Value;
                        request.MemberName = tempFacture.Member.Name;
                        request.RegionId = tempFacture.Member.RegionId.Value;
                        request.RegionName = tempFacture.Member.Region.Name;
                        request.Price = tempFacture.TotalPrice.Value;
                        pendingRequests.Add(request);
                    }
                }
                else if (pendingType == PendingTypes.Delete)
                {
                    if (incomingMessage.PendingTypeId == (int)PendingTypes.Delete && facture != null)
                    {
                        // A delete row is built entirely from the local facture; the temporary
                        // facture is not read in this branch.
                        request.FactureId = facture.Id;
                        request.MemberId = facture.MemberId.Value;
                        request.MemberName = facture.Member.Name;
                        request.RegionId = facture.Member.RegionId.Value;
                        request.RegionName = facture.Member.Region.Name;
                        request.Price = facture.TotalPrice.Value;
                        pendingRequests.Add(request);
                    }
                }
            }
            // Rows keep the order returned by GetAll; messages of other types, or failing the
            // facture check, are left out.
            return pendingRequests;
        }

        /// <summary>
        /// فراخوانی درخواست در حال انتظار
        /// </summary>
        public PendingRequest GetPendingRequest(int incommingMessageId)
        {
            // GetSingle is reached by casting the incoming-message service to
            // IEntityService<CallCenterIncomingMessage>; the predicate matches on the message's
            // own Id, not on the server facture id.
            var incomingMessage = (_incomingMessageService as IEntityService<CallCenterIncomingMessage>).GetSingle(m => m.Id == incommingMessageId);
            var request = new PendingRequest();
            request.IncomingMessageId = incomingMessage.Id;
            request.ServerId = incomingMessage.ServerFactureId;
            // Both lookups include the container, ware and description paths because
            // createPendingFacture reads Ware.Name and Description.Name for every container line.
            var facture = _factureService.GetByServerId(incomingMessage.ServerFactureId, 
                "Member.Region", "FactureContainers.Ware", "FactureContainers.FactureContainerDescriptions.Description");
            var tempFacture = _tempFactureService.GetByServerId(incomingMessage.ServerFactureId, 
                "Member.Region", "TempFactureContainers.Ware", "TempFactureContainers.TempFactureContainerDescriptions.Description");
            // Mirrors the selection rule of GetPendingRequests: an Edit message whose server id
            // has no local facture is reported as New, so the detail agrees with the list it was
            // picked from.
            switch (incomingMessage.PendingTypeId)
            {
                case (int)PendingTypes.New:
                    request.PendingType = PendingTypes.New;
                    break;
                case (int)PendingTypes.Edit:
                    if (facture == null)
                        request.PendingType = PendingTypes.New;
                    else
                        request.PendingType = PendingTypes.Edit;
                    break;
                case (int)PendingTypes.Delete:
                    request.PendingType = PendingTypes.Delete;
                    break;
            }
            var pendingType = request.PendingType;
            // New requests get FactureId 0; Delete reads member, region and price from the local
            // facture, while New and Edit read them from the temporary facture, matching
            // GetPendingRequests.
            request.FactureId = pendingType == PendingTypes.New ? 0 : facture.Id;
            request.MemberId = pendingType == PendingTypes.Delete ?  facture.MemberId.Value :  tempFacture.MemberId.Value;
            request.MemberName = pendingType == PendingTypes.Delete ?  facture.Member.Name : tempFacture.Member.Name;
            request.RegionId = pendingType == PendingTypes.Delete ?  facture.Member.RegionId.Value : tempFacture.Member.RegionId.Value;
            request.RegionName = pendingType == PendingTypes.Delete ?  facture.Member.Region.Name :  tempFacture.Member.Region.Name;
            request.Price = pendingType == PendingTypes.Delete ? facture.TotalPrice.Value : tempFacture.TotalPrice.Value;
            // New fills only NewFacture from the temporary facture, Delete only OldFacture from
            // the local one, and Edit fills both so the current and proposed versions can be
            // compared.
            switch (pendingType)
            {
                case PendingTypes.New:
                    request.NewFacture = createPendingFacture(tempFacture);
                    break;
                case PendingTypes.Edit:
                    request.OldFacture = createPendingFacture(facture);
                    request.NewFacture = createPendingFacture(tempFacture);
                    break;
                case PendingTypes.Delete:
                    request.OldFacture = createPendingFacture(facture);
                    break;
            }
            return request;
        }

        /// <summary>
        /// تایید اضافه کردن فاکتور
        /// </summary>
        public int AcceptAddFacture(int serverFactureId) 
        {
            // Container descriptions are included because createFactureFromTempFacture copies each
            // description's DescriptionId and Price into the new facture.
            var tempFacture = _tempFactureService.GetByServerId(serverFactureId, "TempFactureContainers.TempFactureContainerDescriptions");
            // The facture is added before the temporary record and the incoming message are
            // removed; if Add throws, the later deletions never run and the request stays pending.
            var facture = createFactureFromTempFacture(tempFacture);
            _factureService.Add(facture);
            _tempFactureService.DeleteByServerId(serverFactureId);
            // The code allows for no unprocessed message being found; then nothing is deleted and
            // the reply type stays AddFactureAccepted.
            var incomingMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (incomingMessage != null)
                _incomingMessageService.Delete(incomingMessage.Id);
            //ارسال پیام تایید فاکتور به سرور مرکزی
            var messageType = MessageTypes.AddFactureAccepted;
            // The reply type follows the incoming message's own type: this path also accepts Edit
            // messages that have no local facture, which are listed as New, and those are answered
            // with EditFactureAccepted. The message object was fetched before its deletion, so its
            // MessageTypeId is still readable here.
            if (incomingMessage != null)
            {
                if (incomingMessage.MessageTypeId == (int)MessageTypes.AddFacture)
                    messageType = MessageTypes.AddFactureAccepted;
                else
                    messageType = MessageTypes.EditFactureAccepted;
            }
            // The reply refers to the facture by its server id through ForeignId, not by the local
            // Id.
            var message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)messageType
            };
            _messageService.Add(message);
            // Returns the Id of the facture object that was passed to Add.
            return facture.Id;
        }

        /// <summary>
        /// رد درخواست اضافه کردن فاکتور
        /// </summary>
        public void RejectAddFacture(int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            // A rejected addition leaves local factures untouched; only the temporary facture and
            // the incoming message are discarded, and the reply carries the reject reason id and
            // free text.
            _tempFactureService.DeleteByServerId(serverFactureId);
            var incomingMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (incomingMessage != null)
                _incomingMessageService.Delete(incomingMessage.Id);
            //ارسال پیام ردفاکتور به سرور مرکزی
            var message = new CallCenterMessage()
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
        /// تایید ویرایش فاکتور
        /// </summary>
        public int AcceptEditFacture(int serverFactureId)
        {
            // The existing facture is loaded only to take its Id; the new content is rebuilt from
            // the temporary facture, including its container descriptions.
            var oldFacture = _factureService.GetByServerId(serverFactureId, "FactureContainers.FactureContainerDescriptions");
            var tempFacture = _tempFactureService.GetByServerId(serverFactureId, "TempFactureContainers.TempFactureContainerDescriptions");
            var facture = createFactureFromTempFacture(tempFacture);
            // The rebuilt facture and each of its containers are given the existing local Id
            // before EditWithContainers, which is called with the session's active user Id. For
            // example, if the local facture is 17, every new container gets FactureId 17.
            facture.Id = oldFacture.Id;
            foreach (var factureContainer in facture.FactureContainers)
            {
                factureContainer.FactureId = facture.Id;
            }
            _factureService.EditWithContainers(facture, _currentSessionInfo.ActiveUser.Id);
            _tempFactureService.DeleteByServerId(serverFactureId);
            var incomingMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (incomingMessage != null)
                _incomingMessageService.Delete(incomingMessage.Id);
            //ارسال پیام تایید ویرایش فاکتور به سرور مرکزی
            var message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.EditFactureAccepted
            };
            _messageService.Add(message);
            // oldFacture.Id equals facture.Id after the assignment above.
            return oldFacture.Id;
        }

        /// <summary>
        /// رد درخواست ویرایش فاکتور
        /// </summary>
        public void RejectEditFacture(int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            // Rejecting an edit removes only the temporary facture and the incoming message; the
            // local facture keeps its current content.
            _tempFactureService.DeleteByServerId(serverFactureId);
            var incomingMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (incomingMessage != null)
                _incomingMessageService.Delete(incomingMessage.Id);
            //ارسال پیام ردویرایش فاکتور به سرور مرکزی
            var message = new CallCenterMessage()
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
        /// تایید حذف فاکتور
        /// </summary>
        public int AcceptDeleteFacture(int serverFactureId)
        {
            // No include paths are passed because only the facture Id is used. The facture goes
            // through CancelFacture rather than being removed, and no temporary facture is
            // touched.
            var facture = _factureService.GetByServerId(serverFactureId);
            _factureService.CancelFacture(facture.Id);
            var incomingMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            if (incomingMessage != null)
                _incomingMessageService.Delete(incomingMessage.Id);
            //ارسال پیام تایید حذف فاکتور به سرور مرکزی
            var message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.DeleteFactureAccepted
            };
            _messageService.Add(message);
            return facture.Id;
        }
        /// <summary>
        /// تحویل داده شدن فاکتور
        /// </summary>
        public void SetFactureDelivered(int serverFactureId)
        {
            // Delivery and paid-off notices change no local data and consume no incoming message;
            // each only stores an outgoing message keyed by the server facture id.
            var message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.FactureDelivered
            };
            _messageService.Add(message);
        }
        /// <summary>
        /// تسویه حساب شدن فاکتور
        /// </summary>
        public void SetFacturePaidOff(int serverFactureId)
        {
            // Same shape as SetFactureDelivered, differing only in the FacturePaidOff message
            // type.
            var message = new CallCenterMessage()
            {
                CreateDate = DateTime.Now,
                ForeignId = serverFactureId,
                MessageTypeId = (int)MessageTypes.FacturePaidOff
            };
            _messageService.Add(message);
        }

        #endregion

        #region [ Private Methods ]

        /// <summary>
        /// ایجاد نمونه فاکتور درخواست در حال انتظار
        /// </summary>
        /// <param name="facture"></param>
        /// <returns></returns>
        private PendingFacture createPendingFacture(Facture facture)
        {
            // A null facture yields an empty PendingFacture instead of a null reference, so
            // callers can always assign the result.
            if (facture == null)
                return new PendingFacture();
            // Nullable delivery and discount amounts fall back to 0, while MemberId, RegionId,
            // TaxPercent and TotalPrice are unwrapped with .Value and need values.
            var pendingFacture = new PendingFacture()
            {
                Id = facture.Id,
                DeliveryPaymentPrice = facture.DeliveryPaymentPrice ?? 0,
                DiscountPercent = facture.DiscountPercent ?? 0,
                DiscountPrice = facture.DiscountPrice ?? 0,
                MemberId = facture.MemberId.Value,
                MemberName = facture.Member.Name,
                RegionId = facture.Member.RegionId.Value,
                RegionName = facture.Member.Region.Name,
                TaxPercent = facture.TaxPercent.Value,
                TotalPrice = facture.TotalPrice.Value,
            };
            foreach (var container in facture.FactureContainers)
            {
                var pendingFactureContainer = new PendingFactureContainer()
                {
                    WareId = container.WareId.Value,
                    WareName = container.Ware.Name,
                    Quantity = -container.Quantity.Value,
                };
                // Description names are joined with " - " and the trailing separator is removed by
                // dropping the last three characters; the container's own note, if any, goes first
                // and the whole is wrapped in parentheses. Example: names A and B with note X give
                // "A - B - ", then "A - B", then "(X - A - B)". With no names the note is used as
                // it is, without parentheses, and may be null.
                var descriptions = "";
                foreach (var containerDescription in container.FactureContainerDescriptions)
                {
                    descriptions += containerDescription.Description.Name + " - ";
                }
                if (descriptions.Length > 0)
                {
                    descriptions = descriptions.Remove(descriptions.Length - 3);
                    if (!string.IsNullOrEmpty(container.Descriptions))
                        descriptions = container.Descriptions + " - " + descriptions;
                    descriptions = string.Format("({0})", descriptions);
                }
                else
                    descriptions = container.Descriptions;
                
                pendingFactureContainer.Descriptions = descriptions;
                pendingFacture.FactureContainers.Add(pendingFactureContainer);
            }
            return pendingFacture;
        }

        /// <summary>
        /// ایجاد نمونه فاکتور درخواست در حال انتظار
        /// </summary>
        /// <param name="facture"></param>
        /// <returns></returns>
        private PendingFacture createPendingFacture(TempFacture facture)
        {
            // Same mapping as the Facture overload, but with no null guard and no ?? fallbacks;
            // the amounts are assigned directly from the temporary facture.
            var pendingFacture = new PendingFacture()
            {
                Id = facture.Id,
                DeliveryPaymentPrice = facture.DeliveryPaymentPrice,
                DiscountPercent = facture.DiscountPercent,
                DiscountPrice = facture.DiscountPrice,
                MemberId = facture.MemberId.Value,
                MemberName = facture.Member.Name,
                RegionId = facture.Member.RegionId.Value,
                RegionName = facture.Member.Region.Name,
                TaxPercent = facture.TaxPercent,
                TotalPrice = facture.TotalPrice.Value,
            };
            foreach (var container in facture.TempFactureContainers)
            {
                var pendingFactureContainer = new PendingFactureContainer()
                {
                    WareId = container.WareId,
                    WareName = container.Ware.Name,
                    Quantity = -container.Quantity,
                };
                var descriptions = "";
                // Builds the container text by the same rule as the Facture overload: joined
                // names, note first, parentheses only when there is at least one name.
                foreach (var containerDescription in container.TempFactureContainerDescriptions)
                {
                    descriptions += containerDescription.Description.Name + " - ";
                }
                if (descriptions.Length > 0)
                {
                    descriptions = descriptions.Remove(descriptions.Length - 3);
                    if (!string.IsNullOrEmpty(container.Descriptions))
                        descriptions = container.Descriptions + " - " + descriptions;
                    descriptions = string.Format("({0})", descriptions);
                }
                else
                    descriptions = container.Descriptions;
                
                pendingFactureContainer.Descriptions = descriptions;
                pendingFacture.FactureContainers.Add(pendingFactureContainer);
            }
            return pendingFacture;
        }

        /// <summary>
        /// ایجاد نمونه فاکتور از روی فاکتور موقت
        /// </summary>
        private Facture createFactureFromTempFacture(TempFacture tempFacture)
        {
            // The new facture starts unprinted, undelivered, unpaid and not deleted. Print counts
            // and extra payments start at 0, the date is now, and it is marked as a Tel service
            // from SourceTypes.HangMarkazi. It is tied to the active financial year and the
            // session user, while amounts, member, address and ServerId are copied from the
            // temporary facture.
            var facture = new Facture()
            {
                Address = tempFacture.Address,
                Date = DateTime.Now,
                DeliveryPaymentPrice = tempFacture.DeliveryPaymentPrice,
                Descriptions = tempFacture.Descriptions,
                DescriptionsTotalPrice = tempFacture.DescriptionsTotalPrice,
                DiscountPercent = tempFacture.DiscountPercent,
                DiscountPrice = tempFacture.DiscountPrice,
                DriverSharePrice = tempFacture.DriverSharePrice,
                FactureOutputId = (int)FactureOutputs.NotPrint,
                FacturePrintCount = 0,
                FinancialYearId = _globalSettings.ActiveFinancialYearId,
                HasDiscountGroup = false,
                IsDebit = false,
                IsDeleted = false,
                IsDelivered = false,
                IsPaidOff = false,
                IsReserved = false,
                IsSavedForAccounting = false,
                MemberId = tempFacture.MemberId,
                OrderPrintCount = 0,
                PaidOffByBankPosPrice = 0,
                PaidOffByCompanyCardPrice = 0,
                ServerId = tempFacture.ServerId,
                ServiceKind = (Zennenex.POS.Model.Sales.Enums.ServiceType)ServiceKinds.Tel,
                ServiceTaxPercent = tempFacture.ServiceTaxPercent,
                ServiceTaxPrice = tempFacture.ServiceTaxPrice,
                SourceTypeId = (int)SourceTypes.HangMarkazi,
                TaxPercent = tempFacture.TaxPercent,
                TaxPrice = tempFacture.TaxPrice,
                EarnestMoneyPrice = 0,
                UserId = _currentSessionInfo.ActiveUser.Id,
                WaresTotalPrice = tempFacture.WaresTotalPrice,
                RoundedPrice = 0,
            };
            // Row numbers are assigned from 1 in the order of TempFactureContainers, so three
            // containers get 1, 2 and 3.
            var rowNumber = 1;
            foreach (var tempContainer in tempFacture.TempFactureContainers)
            {
                var container = new FactureContainer()
                {
                    Descriptions = tempContainer.Descriptions,
                    MenuId = tempContainer.MenuId,
                    Quantity = tempContainer.Quantity,
                    RowNumber = rowNumber++,
                    UnitPrice = tempContainer.UnitPrice,
                    WareId = tempContainer.WareId,
                };
                // DescriptionPrice is the sum of this container's description prices, while each
                // description keeps its own UnitPrice; for example prices 5000 and 3000 give 8000.
                var descriptionPrice = 0;
                foreach (var tempDescription in tempContainer.TempFactureContainerDescriptions)
                {
                    descriptionPrice += tempDescription.Price;
                    var description = new FactureContainerDescription()
                    {
                        DescriptionId = tempDescription.DescriptionId,
                        UnitPrice = tempDescription.Price
                    };
                    container.FactureContainerDescriptions.Add(description);
                }
                container.DescriptionPrice = descriptionPrice;
                facture.FactureContainers.Add(container);
            }
            return facture;
        }
        #endregion
    }
}
