/*
 * Stores records sent by a branch, namely previous versions of a facture with their lines, and
 * online orders with their details and descriptions, as central rows. Each branch-local id in the
 * incoming DTO is turned into a central id by a lookup on BranchId plus BranchEntityId, except
 * where the branch already sends central ids. Parent-level references are resolved and checked
 * before anything is written, and an unresolved one returns a Failed result naming the kind and
 * the sent id. The parent is then added or edited under its branch key, and its child rows are
 * deleted and re-added from the DTO, so a resend replaces children instead of duplicating them.
 * SyncFacture applies the same add-or-edit step to a facture alone.
 */
using System;
using System.Linq;
using AutoMapper;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public partial class BranchDataUpdaterService : IBranchDataUpdaterService
    {
        /// <summary>
        /// Returns Succeeded only after the version and every one of its lines have been stored; a
        /// missing configuration throws instead of returning a result.
        /// </summary>
        public UpdatedEntityResult UpdateFacturePreviousVersion(int branchId, FacturePreviousVersionDto entity)
        {
            // The "Branch" argument goes with the configuration lookup because
            // configuration.Branch.IsCallCenterClient is read below.
            ControlCenterBranchConfiguration configuration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId, "Branch");

            if (configuration == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            Facture updatedFacture = null;
            User updatedUser = null;
            Member updatedMember = null;
            Driver updatedFactureOutputPerson = null;
            BankPos updatedBankPos = null;
            CompanyCard updatedCompanyCard = null;

            // The facture is required: unlike the later references there is no null test on
            // entity.FactureId, and a null updatedFacture always fails.
            updatedFacture = _factureService.GetSingle(f => f.BranchId == branchId && f.BranchEntityId == entity.FactureId);

            updatedUser = GetBranchUser(configuration, entity.UserId);

            // Member id 1 is looked up by that central id on every branch. Call-center branches
            // send central member ids, and other branches send their own ids, which are matched by
            // branch. For example, MemberId 42 from an ordinary branch matches the member with
            // BranchId = branchId and BranchEntityId = 42.
            if (entity.MemberId == 1)
            {
                updatedMember = _memberService.GetSingle(m => m.Id == 1);
            }
            else if (configuration.Branch.IsCallCenterClient)
            {
                updatedMember = _memberService.GetSingle(m => m.Id == entity.MemberId);
            }
            else
            {
                updatedMember = _memberService.GetSingle(m => m.BranchId == branchId && m.BranchEntityId == entity.MemberId);
            }

            // Output person id 1 is likewise taken as central id 1; any other id is matched by
            // branch.
            if (entity.FactureOutputId == 1)
            {
                updatedFactureOutputPerson = _driverService.GetSingleFactureOutput(d => d.Id == 1);
            }
            else
            {
                updatedFactureOutputPerson = _driverService.GetSingleFactureOutput(d => d.BranchId == branchId && d.BranchEntityId == entity.FactureOutputId);
            }

            // Bank POS and company card are optional; a null id skips the lookup and leaves the
            // reference null.
            if (entity.BankPosId != null)
            {
                updatedBankPos = _bankPosService.GetSingle(b => b.BranchId == branchId && b.BranchEntityId == entity.BankPosId);
            }

            if (entity.CompanyCardId != null)
            {
                updatedCompanyCard = _companyCardService.GetSingle(cc => cc.BranchId == branchId && cc.BranchEntityId == entity.CompanyCardId);
            }

            // An existing row under the same branch key decides below whether the version is added
            // or edited.
            var savedFacturePreviousVersion = _facturePreviousVersionService.GetSingle(f => f.BranchId == branchId && f.BranchEntityId == entity.Id);

            #region Check Against Null

            // Each check fails only when an id was sent but did not resolve, so a null id just
            // leaves that reference empty. The first failing check wins: MemberId 7 with no match
            // returns Failed(MemberNotFound, 7).
            if (updatedFacture == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.FactureNotFound, entity.FactureId);
            }
            if (updatedUser == null && entity.UserId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.UserNotFound, entity.UserId.Value);
            }
            if (updatedMember == null && entity.MemberId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.MemberNotFound, entity.MemberId.Value);
            }
            if (updatedFactureOutputPerson == null && entity.FactureOutputId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.FactureOutputPersonNotFound, entity.FactureOutputId.Value);
            }
            if (updatedBankPos == null && entity.BankPosId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.BankPosNotFound, entity.BankPosId.Value);
            }
            if (updatedCompanyCard == null && entity.CompanyCardId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.CompanyCardNotFound, entity.CompanyCardId.Value);
            }
            #endregion

            FacturePreviousVersion savedFacture = null;
            // The mapped entity keeps the DTO's own values, but every foreign key is overwritten
            // with the resolved central id.
            FacturePreviousVersion facturePreviousVersion = Mapper.Map<FacturePreviousVersion>(entity);
            facturePreviousVersion.FactureId = updatedFacture.Id;
            // Lines mapped with the parent are cleared so they are not saved through it; they are
            // stored one by one in the loop below with central ware and menu ids.
            facturePreviousVersion.FactureContainerLastVersions.Clear();
            facturePreviousVersion.BranchId = branchId;
            facturePreviousVersion.BranchEntityId = entity.Id;
            facturePreviousVersion.UserId = updatedUser?.Id;
            facturePreviousVersion.MemberId = updatedMember?.Id;
            facturePreviousVersion.FactureOutputId = updatedFactureOutputPerson?.Id;
            // Reservation and waiter references are not carried over and are always stored as
            // null.
            facturePreviousVersion.ReservationId = null;
            facturePreviousVersion.GarconId = null;
            facturePreviousVersion.BankPosId = updatedBankPos?.Id;
            facturePreviousVersion.CompanyCardId = updatedCompanyCard?.Id;

            if (savedFacturePreviousVersion == null)
            {
                _facturePreviousVersionService.Add(facturePreviousVersion);
            }
            else
            {
                // Copying the stored Id makes Edit overwrite the existing row rather than create a
                // second one for the same branch key.
                facturePreviousVersion.Id = savedFacturePreviousVersion.Id;
                _facturePreviousVersionService.Edit(facturePreviousVersion);
            }

            savedFacture = facturePreviousVersion;

            // This runs after Add or Edit and needs the Id they leave on the entity. Removing the
            // old lines first means a resent version ends up with exactly the lines in this DTO.
            _facturePreviousVersionService.DeleteFactureContainers(savedFacture.Id);

            foreach (var factureContainer in entity.FactureContainerLastVersions)
            {
                Ware updatedWare = null;
                Menu updatedMenu = null;

                // When the menu is defined on the server, the branch sends central ware and menu
                // ids. Otherwise it sends its own ids, which are matched by branch. In either case
                // a null WareId or MenuId matches nothing.
                if (configuration.IsMenuDefinedOnServer)
                {
                    updatedWare = _wareService.GetSingle(w => w.Id == factureContainer.WareId);
                    updatedMenu = _menuService.GetSingle(m => m.Id == factureContainer.MenuId);
                }
                else
                {
                    updatedWare = _wareService.GetSingle(w => w.BranchId == branchId && w.BranchEntityId == factureContainer.WareId);
                    updatedMenu = _menuService.GetSingle(m => m.BranchId == branchId && m.BranchEntityId == factureContainer.MenuId);
                }

                // A failure here returns after the version row and any earlier lines have already
                // been stored.
                if (updatedWare == null && factureContainer.WareId != null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.WareNotFound, factureContainer.WareId.Value);
                }
                if (updatedMenu == null && factureContainer.MenuId != null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.MenuNotFound, factureContainer.MenuId.Value);
                }

                // Each line is linked to the stored version through savedFacture.Id, not the
                // branch's version id.
                FactureContainerLastVersion savedFactureContainer = Mapper.Map<FactureContainerLastVersion>(factureContainer);
                savedFactureContainer.FacturePreviousVersionId = savedFacture.Id;
                // A null WareId leaves the line without a ware.
                savedFactureContainer.WareId = updatedWare?.Id;
                savedFactureContainer.MenuId = updatedMenu?.Id;
                
                _factureContainerPreviousVersionService.Add(savedFactureContainer);
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Stores an online order with its details and their descriptions under the same resolve,
        /// add-or-edit, then replace-children steps. Here the facture is optional and at least one
        /// detail is required.
        /// </summary>
        public UpdatedEntityResult UpdateOnlineOrder(int branchId, OnlineOrderDto entity)
        {
            ControlCenterBranchConfiguration configuration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId, "Branch");

            if (configuration == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            Member updatedMember = null;
            BankPos updatedBankPos = null;
            Region updatedRegion = null;
            Facture updatedFacture = null;

            // Member resolution matches UpdateFacturePreviousVersion: id 1 is central, call-center
            // branches send central ids, and others are matched by branch.
            if (entity.MemberId == 1)
            {
                updatedMember = _memberService.GetSingle(m => m.Id == 1);
            }
            else if (configuration.Branch.IsCallCenterClient)
            {
                updatedMember = _memberService.GetSingle(m => m.Id == entity.MemberId);
            }
            else
            {
                updatedMember = _memberService.GetSingle(m => m.BranchId == branchId && m.BranchEntityId == entity.MemberId);
            }

            if (entity.BankPosId != null)
            {
                updatedBankPos = _bankPosService.GetSingle(b => b.BranchId == branchId && b.BranchEntityId == entity.BankPosId);
            }

            // Region and facture are always matched by branch, whatever IsMenuDefinedOnServer
            // says.
            if (entity.RegionId != null)
            {
                updatedRegion = _regionService.GetSingle(r => r.BranchId == branchId && r.BranchEntityId == entity.RegionId);
            }

            if (entity.FactureId != null)
            {
                updatedFacture = _factureService.GetSingle(f => f.BranchId == branchId && f.BranchEntityId == entity.FactureId);
            }

            // An existing order under the same branch key is edited in place below; otherwise a
            // new one is added.
            var savedOnlineOrder = _onlineOrderService.GetSingle(f => f.BranchId == branchId && f.BranchEntityId == entity.Id);

            #region Check Against Null

            if (updatedMember == null && entity.MemberId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.MemberNotFound, entity.MemberId.Value);
            }
            if (updatedBankPos == null && entity.BankPosId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.BankPosNotFound, entity.BankPosId.Value);
            }
            if (updatedRegion == null && entity.RegionId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.RegionNotFound, entity.RegionId.Value);
            }
            if (updatedFacture == null && entity.FactureId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.FactureNotFound, entity.FactureId.Value);
            }
            // An order with no details fails with the order's own branch id. The check comes after
            // the reference lookups but before any write, so nothing is stored.
            if (entity.OnlineOrderDetails == null || !entity.OnlineOrderDetails.Any())
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.OnlineOrderDetailNotFound, entity.Id);
            }

            #endregion

            OnlineOrder savedOnlineOrder2 = null;
            // Details are cleared from the mapped order and added separately below. AddressId is
            // always stored as null.
            OnlineOrder onlineOrder = Mapper.Map<OnlineOrder>(entity);
            onlineOrder.OnlineOrderDetails.Clear();
            onlineOrder.AddressId = null;
            onlineOrder.FactureId = updatedFacture?.Id;
            onlineOrder.RegionId = updatedRegion?.Id;
            onlineOrder.MemberId = updatedMember?.Id;
            onlineOrder.BankPosId = updatedBankPos?.Id;
            onlineOrder.BranchId = branchId;
            onlineOrder.BranchEntityId = entity.Id;

            if (savedOnlineOrder == null)
            {
                _onlineOrderService.Add(onlineOrder);
                savedOnlineOrder2 = onlineOrder;
            }
            else
            {
                onlineOrder.Id = savedOnlineOrder.Id;
                _onlineOrderService.Edit(onlineOrder);
                savedOnlineOrder2 = onlineOrder;
            }

            // The previous details of this order are removed before the DTO's details are added,
            // so a resend does not keep stale lines.
            _onlineOrderService.DeleteOnlineOrderDetails(savedOnlineOrder2.Id);

            foreach (var onlineOrderDetail in entity.OnlineOrderDetails)
            {
                Ware updatedWare = null;
                // With the menu defined on the server, WareId is a central id; otherwise it is the
                // branch's own id and is matched by branch.
                updatedWare = configuration.IsMenuDefinedOnServer ? _wareService.GetSingle(w => w.Id == onlineOrderDetail.WareId) : _wareService.GetSingle(w => w.BranchId == branchId && w.BranchEntityId == onlineOrderDetail.WareId);

                // A detail with a null WareId is stored without a ware. A sent id that does not
                // resolve stops the loop, leaving the order and earlier details stored.
                if (updatedWare == null && onlineOrderDetail.WareId != null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.WareNotFound, onlineOrderDetail.WareId.Value);
                }

                OnlineOrderDetail savedOnlineOrderDetail = Mapper.Map<OnlineOrderDetail>(onlineOrderDetail);
                // Descriptions are cleared from the mapped detail so each one can be stored
                // separately with a resolved DescriptionId. The detail is added first because
                // those rows need savedOnlineOrderDetail.Id.
                savedOnlineOrderDetail.OnlineOrderDetailDescriptions.Clear();
                savedOnlineOrderDetail.OnlineOrderId = savedOnlineOrder2.Id;
                savedOnlineOrderDetail.WareId = updatedWare?.Id;

                _onlineOrderDetailService.Add(savedOnlineOrderDetail);

                foreach (var onlineOrderDetailDescription in onlineOrderDetail.OnlineOrderDetailDescriptions)
                {
                    Description updatedDescription = null;
                    // Descriptions follow the same central-or-branch rule as wares, decided by
                    // IsMenuDefinedOnServer.
                    updatedDescription = configuration.IsMenuDefinedOnServer ? _descriptionService.GetSingle(d => d.Id == onlineOrderDetailDescription.DescriptionId) : _descriptionService.GetSingle(d => d.BranchId == branchId && d.BranchEntityId == onlineOrderDetailDescription.DescriptionId);

                    // Unlike the ware check, this one has no case for a null id: every description
                    // must resolve, or the whole call returns a failure.
                    if (updatedDescription == null)
                    {
                        return UpdatedEntityResult.Failed(UpdatedDataType.DescriptionNotFound, onlineOrderDetailDescription.DescriptionId.Value);
                    }

                    OnlineOrderDetailDescription savedOnlineOrderDetailDescription = Mapper.Map<OnlineOrderDetailDescription>(onlineOrderDetailDescription);
                    savedOnlineOrderDetailDescription.OnlineOrderDetailId = savedOnlineOrderDetail.Id;
                    savedOnlineOrderDetailDescription.DescriptionId = updatedDescription.Id;
                    
                    _onlineOrderDetailDescriptionService.Add(savedOnlineOrderDetailDescription);
                }
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Adds or edits a facture under config.BranchId and the branch's facture id, then returns
        /// the entity so callers can use its central Id. Containers are cleared from the mapped
        /// entity, and other mapped ids are stored as they come except reservation and waiter,
        /// which are set to null.
        /// </summary>
        private Facture SyncFacture(FactureDto entity, ControlCenterBranchConfiguration config)
        {
            var savedFacture = _factureService.GetSingle(f => f.BranchId == config.BranchId && f.BranchEntityId == entity.Id);

            Facture facture = Mapper.Map<Zennenex.POS.Model.Sales.EntityModels.Facture>(entity);

            facture.FactureContainers.Clear();
            facture.BranchId = config.BranchId;
            facture.BranchEntityId = entity.Id;
            facture.ReservationId = null;
            facture.GarconId = null;

            if (savedFacture == null)
            {
                _factureService.Add(facture);
            }
            else
            {
                // Reusing the stored Id turns a resend of the same branch facture into an Edit of
                // the existing row.
                facture.Id = savedFacture.Id;
                _factureService.Edit(facture);
            }

            return facture;
        }
    }
}
