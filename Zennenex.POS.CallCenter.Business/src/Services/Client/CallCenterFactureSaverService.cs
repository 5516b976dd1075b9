/*
 * Stores call-center invoices received from the server as local temporary invoices, and queues
 * incoming messages that record whether each add, edit or delete waits on the branch or on the
 * server. Add and edit first copy the invoice's member from the server's data provider, along with
 * any ware, ware category, description, member kind, introduction method or region not yet stored
 * locally. They then build the temp invoice and add or update the incoming message. Edit and
 * delete read the open message for the server invoice id and the local invoice with that server
 * id, and choose the pending state from those two. A delete that needs no branch action is
 * acknowledged at once by queuing an outgoing accepted message.
 */
using System;
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.Model.CallCenter.DTO;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.TempFactures.Business.Shared;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.DataProvider;
using System.ServiceModel;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.TempFactures.Model;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.CallCenter.Business.Services.Client
{
    /// <summary>
    /// Each public method keeps at most one not-processed incoming message per server invoice id by
    /// editing or replacing the open one instead of adding a second.
    /// </summary>
    class CallCenterFactureSaverService : ICallCenterFactureSaverService
    {
        #region Privates
        private ICallCenterIncomingMessageService _incomingMessageService;
        private ICallCenterMessageService _messageService;
        private IFactureService _factureService;
        private ITempFactureService _tempFactureService;
        private IWareService _wareService;
        private IWareCategoryService _wareCategoryService;
        private IDescriptionService _descriptionService;
        private IMemberService _memberService;
        private IMemberKindService _memberKindService;
        private IMemberIntroductionMethodService _memberIntroductionMethodService;
        private IRegionService _regionService;
        /// <summary>
        /// Created once in the constructor and shared by every sync call of this instance.
        /// </summary>
        private DataProviderServiceClient _dataProviderProxy;
        /// <summary>
        /// Read once at construction, so a later change to the server address is not seen by an
        /// existing instance.
        /// </summary>
        private GlobalSetting _globalSettings;
        #endregion

        #region Constructors
        public CallCenterFactureSaverService(ICallCenterIncomingMessageService incomingMessageService, ICallCenterMessageService messageService, IFactureService factureService, ITempFactureService tempFactureService,
            IWareService wareService, IWareCategoryService wareCategoryService, IDescriptionService descriptionService, IMemberService memberService, IMemberKindService memberKindService,
            IMemberIntroductionMethodService memberIntroductionMethodService, IRegionService regionService)
        {
            _incomingMessageService = incomingMessageService;
            _messageService = messageService;
            _factureService = factureService;
            _tempFactureService = tempFactureService;

            _wareService = wareService;
            _wareCategoryService = wareCategoryService;
            _descriptionService = descriptionService;

            _memberService = memberService;
            _memberKindService = memberKindService;
            _memberIntroductionMethodService = memberIntroductionMethodService;
            _regionService = regionService;

            _globalSettings = Controller.GetService<ISettingControllerService>().GlobalSettings;

            // The host comes from settings while the port and path are fixed. The binding keeps
            // the WCF default maximum received message size, unlike the clients in the other
            // services, which raise it to int.MaxValue.
            string serverAddress = string.Format("http://{0}:9000/CallCenter/Server/DataProviderService", _globalSettings.CallCenterServerAddress);
            _dataProviderProxy = new DataProviderServiceClient(new BasicHttpBinding(), new EndpointAddress(serverAddress));
        }
        #endregion

        #region Add
        /// <summary>
        /// Dependencies are synced before the temp invoice is saved, so its member, ware and
        /// description ids already exist locally. A new invoice always starts as BranchPending.
        /// </summary>
        public void AddFacture(CallCenterFactureDto facture)
        {
            manageDependencies(facture);
            // Only the id of the saved temp invoice is kept; the message links the server invoice
            // id to it.
            var tempFactureId = createTempFacture(facture).Id;

            var newMessage = new CallCenterIncomingMessage() { MessageTypeId = (int)CallCenterMessageType.AddFactureMessage, ServerFactureId = facture.Id, TempFactureId = tempFactureId, PendingTypeId = (int)CallCenterPendingTypes.BranchPending };
            _incomingMessageService.Add(newMessage);
        }
        #endregion

        #region Edit
        /// <summary>
        /// Worked case: the open message is BranchPending with temp invoice 7 and the new temp
        /// invoice is 12. The message becomes an edit pointing at 12, stays BranchPending, and temp
        /// invoice 7 is deleted.
        /// </summary>
        public void EditFacture(CallCenterFactureDto facture)
        {
            manageDependencies(facture);
            var tempFactureId = createTempFacture(facture).Id;

            // Both lookups key on the server invoice id, not a local id.
            var processingMessage = _incomingMessageService.GetNotProcessedMessage(facture.Id);
            var similarFacture = _factureService.GetByServerId(facture.Id);
            if (processingMessage != null)
            {
                // Kept before it is overwritten so the superseded temp invoice can be removed.
                // .Value throws InvalidOperationException if the open message has no temp invoice.
                var lastTempFactureId = processingMessage.TempFactureId.Value;
                processingMessage.MessageTypeId = (int)CallCenterMessageType.EditFactureMessage;
                processingMessage.TempFactureId = tempFactureId;
                // BranchPending is kept as is; any other pending state, including DeletePending,
                // becomes ServerPending.
                if (processingMessage.PendingTypeId == (int)CallCenterPendingTypes.BranchPending)
                    processingMessage.PendingTypeId = (int)CallCenterPendingTypes.BranchPending;
                else
                    processingMessage.PendingTypeId = (int)CallCenterPendingTypes.ServerPending;

                _incomingMessageService.Edit(processingMessage);
                // Deleted only after the message points at the new temp invoice, so the saved
                // message never refers to the removed one.
                _tempFactureService.Delete(lastTempFactureId);
            }
            else
            {
                var presentedMessage = new CallCenterIncomingMessage() { MessageTypeId = (int)CallCenterMessageType.EditFactureMessage, ServerFactureId = facture.Id, TempFactureId = tempFactureId, PendingTypeId = (int)CallCenterPendingTypes.ServerPending };
                // With no local invoice for this server id the edit is handled like a new invoice
                // by the branch; otherwise it waits on the server.
                if (similarFacture == null)
                    presentedMessage.PendingTypeId = (int)CallCenterPendingTypes.BranchPending;
                else
                    presentedMessage.PendingTypeId = (int)CallCenterPendingTypes.ServerPending;
                _incomingMessageService.Add(presentedMessage);
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Outcomes: a stored invoice with no open message gets a delete-pending message; no
        /// invoice and no message is acknowledged at once; a server-pending or delete-pending message
        /// is replaced by the delete; a branch-pending message and its temp invoice are discarded and
        /// the delete is acknowledged.
        /// </summary>
        public void DeleteFacture(int serverFactureId)
        {
            var processingMessage = _incomingMessageService.GetNotProcessedMessage(serverFactureId);
            var similarFacture = _factureService.GetByServerId(serverFactureId);
            // Built up front but saved only in the first branch and in the replace branch; it
            // carries no temp invoice.
            var currentMessage = new CallCenterIncomingMessage() { MessageTypeId = (int)CallCenterMessageType.DeleteFactureMessage, ServerFactureId = serverFactureId, PendingTypeId = (int)CallCenterPendingTypes.DeletePending };
            if (processingMessage == null && similarFacture != null)
            {
                _incomingMessageService.Add(currentMessage);
            }
            else
            {
                // Reached only when there is neither an open message nor a local invoice, so there
                // is nothing to remove and the delete is accepted straight away.
                if (processingMessage == null)
                {
                    var messageToBranch = new CallCenterMessage();
                    messageToBranch.MessageTypeId = (int)CallCenterMessageType.DeleteFactureAcceptedMessage;
                    messageToBranch.CreateDate = DateTime.Now;
                    messageToBranch.ForeignId = serverFactureId;
                    _messageService.Add(messageToBranch);
                }
                else if (processingMessage.PendingTypeId != (int)CallCenterPendingTypes.BranchPending)
                {
                    // The open message is removed before the delete message is added, so only one
                    // open message remains for this server id.
                    _incomingMessageService.Delete(processingMessage.Id);
                    _incomingMessageService.Add(currentMessage);
                }
                else
                {
                    // A branch-pending message was never acted on locally, so its temp invoice and
                    // message are both dropped and the delete is accepted as in the empty case.
                    _tempFactureService.Delete(processingMessage.TempFactureId.Value);
                    _incomingMessageService.Delete(processingMessage.Id);
                    var messageToBranch = new CallCenterMessage();
                    messageToBranch.MessageTypeId = (int)CallCenterMessageType.DeleteFactureAcceptedMessage;
                    messageToBranch.CreateDate = DateTime.Now;
                    messageToBranch.ForeignId = serverFactureId;
                    _messageService.Add(messageToBranch);
                }
            }
        }
        #endregion

        #region Privates
        /// <summary>
        /// The member is always fetched and written; wares and descriptions are fetched only when
        /// Exists reports them missing. Nothing is cached, so an id repeated across lines is
        /// checked again, and a ware added earlier in the loop is then found.
        /// </summary>
        private void manageDependencies(CallCenterFactureDto facture)
        {
            // MemberId must have a value; .Value throws InvalidOperationException on a null member
            // id.
            var member = syncMember(facture.MemberId.Value);
            foreach (var container in facture.CallCenterFactureContainers)
            {
                if (!_wareService.Exists(container.WareId))
                    syncWare(container.WareId);

                foreach (var description in container.CallCenterFactureContainerDescriptions)
                {
                    if (!_descriptionService.Exists(description.DescriptionId))
                        syncDescription(description.DescriptionId);
                }
            }
        }

        private void syncDescription(int id)
        {
            var desc = _dataProviderProxy.GetDescription(id);
            var newDesc = AutoMapper.Mapper.Map<Description>(desc);
            _descriptionService.AddWithIdentity(newDesc);
        }

        private void syncWare(int id)
        {
            var ware = _dataProviderProxy.GetWare(id);
            // The category is added first when missing so the ware's category reference resolves
            // when the ware is stored.
            if (ware.WareCategoryId.HasValue)
                if (!_wareCategoryService.Exists(ware.WareCategoryId.Value))
                    syncWareCategory(ware.WareCategoryId.Value);
            var newWare = AutoMapper.Mapper.Map<Ware>(ware);
            _wareService.AddWithIdentity(newWare);
        }

        private void syncWareCategory(int id)
        {
            var wareCategory = _dataProviderProxy.GetWareCategory(id);
            var newWareCategory = AutoMapper.Mapper.Map<WareCategory>(wareCategory);
            _wareCategoryService.AddWithIdentity(newWareCategory);
        }

        /// <summary>
        /// Kind, introduction method and region are synced before the member for the same reference
        /// reason.
        /// </summary>
        private Member syncMember(int id)
        {
            // Unlike the other sync methods, this one runs whether or not the member already
            // exists locally, and it ends in an update or an insert.
            var member = _dataProviderProxy.GetMember(id);
            if (member.MemberKindId.HasValue)
                if (!_memberKindService.Exists(member.MemberKindId.Value))
                    syncMemberKind(member.MemberKindId.Value);
            if (member.IntroductionMethodId.HasValue)
                if (!_memberIntroductionMethodService.Exists(member.IntroductionMethodId.Value))
                    syncMemberIntroductionMethod(member.IntroductionMethodId.Value);
            if (member.RegionId.HasValue)
                if (!_regionService.Exists(member.RegionId.Value))
                    syncRegion(member.RegionId.Value);

            var newMember = AutoMapper.Mapper.Map<Member>(member);
            // Set after mapping, so it holds whatever the server copy says.
            newMember.IsFromCallCenter = true;

            // Checks the local store by the mapped id; Edit and AddWithIdentity both return the
            // stored entity, which replaces the mapped copy.
            if (_memberService.Exists(newMember.Id))
                newMember = _memberService.Edit(newMember);
            else
                newMember = _memberService.AddWithIdentity(newMember);

            return newMember;
        }

        private void syncRegion(int id)
        {
            var region = _dataProviderProxy.GetRegion(id);
            var newRegion = AutoMapper.Mapper.Map<Region>(region);
            // Regions and introduction methods copied from the server are flagged with
            // IsDefinedOnServer; member kinds, wares, categories and descriptions get no such
            // flag.
            newRegion.IsDefinedOnServer = true;
            _regionService.AddWithIdentity(newRegion);
        }

        private void syncMemberIntroductionMethod(int id)
        {
            var introductionMethod = _dataProviderProxy.GetMemberIntroductionMethod(id);
            var newIntroductionMethod = AutoMapper.Mapper.Map<MemberIntroductionMethod>(introductionMethod);
            newIntroductionMethod.IsDefinedOnServer = true;
            _memberIntroductionMethodService.AddWithIdentity(newIntroductionMethod);
        }

        private void syncMemberKind(int id)
        {
            var memberKind = _dataProviderProxy.GetMemberKind(id);
            var newMemberKind = AutoMapper.Mapper.Map<MemberKind>(memberKind);
            _memberKindService.AddWithIdentity(newMemberKind);
        }

        /// <summary>
        /// Copies the header totals as given by the server, without recalculating them. The output
        /// type and source type are fixed, and service tax is forced to zero.
        /// </summary>
        private TempFacture createTempFacture(CallCenterFactureDto facture)
        {
            var newFacture = new TempFacture()
            {
                Address = facture.Address,
                Date = facture.Date,
                DeliveryPaymentPrice = facture.DeliveryPaymentPrice,
                Descriptions = facture.Descriptions,
                DescriptionsTotalPrice = facture.DescriptionsTotalPrice,
                DiscountPercent = facture.DiscountPercent,
                DiscountPrice = facture.DiscountPrice,
                DriverSharePrice = facture.DriverSharePrice,
                FactureOutputId = (int)FactureOutputTypes.WebSites,
                MemberId = facture.MemberId,
                ServerId = facture.Id,
                ServiceKind = facture.ServiceKind,
                ServiceTaxPercent = 0,
                ServiceTaxPrice = 0,
                SourceTypeId = (int)SourceTypes.HangMarkazi,
                TaxPercent = facture.TaxPercent,
                TaxPrice = facture.TaxPrice,
                TotalPrice = facture.TotalPrice,
                WaresTotalPrice = facture.WaresTotalPrice
            };
            // Each server container becomes one temp container with its own description lines;
            // their order follows the server lists.
            foreach (var container in facture.CallCenterFactureContainers)
            {
                var newContainer = new TempFactureContainer()
                {
                    MenuId = container.MenuId,
                    Quantity = container.Quantity,
                    UnitPrice = container.UnitPrice,
                    WareId = container.WareId
                };
                foreach (var descroption in container.CallCenterFactureContainerDescriptions)
                {
                    // The description's UnitPrice is stored as Price, without multiplying it by
                    // the container quantity.
                    var newDescription = new TempFactureContainerDescription()
                    {
                        DescriptionId = descroption.DescriptionId,
                        Price = descroption.UnitPrice
                    };
                    newContainer.TempFactureContainerDescriptions.Add(newDescription);
                }
                newFacture.TempFactureContainers.Add(newContainer);
            }
            // The returned entity is used because its Id is needed for the incoming message.
            newFacture = _tempFactureService.Add(newFacture);
            return newFacture;
        }
        #endregion
    }
}
