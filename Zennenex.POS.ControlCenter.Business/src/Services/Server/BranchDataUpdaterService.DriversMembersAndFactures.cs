/*
 * Takes records pushed from a branch (drivers, driver categories, member kinds, introduction
 * methods, discount groups, members, bank POS devices, company cards and factures) and adds or
 * edits their server copies. Each method first loads the branch configuration and throws if the
 * branch has none. It then turns the branch's reference ids into server rows, usually by matching
 * BranchId plus BranchEntityId, or by server Id where a configuration flag applies. If a non-null
 * reference cannot be resolved, it returns Failed with that data type and id before writing
 * anything. Otherwise it adds a row when none matches the branch pair and edits it when one does;
 * factures are validated, synced, and then have their containers rebuilt in that order.
 */
using AutoMapper;
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public partial class BranchDataUpdaterService : IBranchDataUpdaterService
    {
        #region drivers

        /// <summary>
        /// Adds or edits a driver keyed by branch and branch-local id, linking it to the server
        /// rows of its driver category and account.
        /// </summary>
        public UpdatedEntityResult UpdateDriver(int branchId, DriverDto entity)
        {
            // Get Branch corresponding configuration
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            // A missing configuration throws and propagates, while unresolved references later
            // come back as a Failed result instead.
            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            // Driver by id = 1 is virtual representing no driver selected
            if (entity.Id == 1)
            {
                // The method returns here before any lookup, so no row is stored for id 1 even if
                // its category or account does not exist.
                return UpdatedEntityResult.Succeeded();
            }

            // The pair BranchId and BranchEntityId finds the server copy of this branch's driver;
            // a null result sends the method down the add path below.
            var driver = _driverService
                .GetSingleFactureOutput(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);

            // This lookup runs even when DriverCategoryId is null; only a miss with a non-null id
            // counts as an error further down.
            var driverCategory = _driverCategoryService
                .GetSingleFactureOutputKind(dc => dc.BranchId == branchId && dc.BranchEntityId == entity.DriverCategoryId);
            
            // The account is resolved through GetBranchAccount only when the DTO has one;
            // otherwise it stays null and the driver is stored without an account.
            var account = entity.AccountId != null
                ? GetBranchAccount(branchConfiguration, entity.AccountId)
                : null;

            // All checks come after the lookups and before any write, and the category is checked
            // first: with missing category 5 and missing account 7 the result is
            // Failed(DriverCategory, 5).
            if (driverCategory == null && entity.DriverCategoryId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.DriverCategory, entity.DriverCategoryId.Value);
            }

            if (account == null && entity.AccountId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Account, entity.AccountId.Value);
            }

            if (driver == null)
            {
                // We need to add new driver
                var driverToAdd = Mapper.Map<Driver>(entity);
                // The branch pair set here is what the lookup above searches on, so the next push
                // of the same driver reaches the edit path instead of adding a duplicate.
                driverToAdd.BranchId = branchId;
                driverToAdd.BranchEntityId = entity.Id;
                driverToAdd.IsDefinedOnServer = false;
                // Foreign keys hold server Ids of the resolved rows, not the branch-local ids
                // carried in the DTO.
                driverToAdd.DriverCategoryId = driverCategory?.Id;
                driverToAdd.AccountId = account?.Id;
                _driverService.Add(driverToAdd);
            }
            else
            {
                // A fresh object is mapped from the DTO instead of changing the loaded driver;
                // only its Id comes from the stored row, so Edit targets that row.
                var driverToEdit = Mapper.Map<Driver>(entity);
                driverToEdit.Id = driver.Id;
                driverToEdit.BranchId = branchId;
                driverToEdit.BranchEntityId = entity.Id;
                driverToEdit.IsDefinedOnServer = false;
                driverToEdit.DriverCategoryId = driverCategory?.Id;
                driverToEdit.AccountId = account?.Id;
                _driverService.Edit(driverToEdit);
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Same add-or-edit by branch pair as drivers, but there are no references to resolve, so
        /// this method only returns success or throws; the configuration is read only for the
        /// existence check.
        /// </summary>
        public UpdatedEntityResult UpdateDriverCategory(int branchId, DriverCategoryDto entity)
        {
            // Get Branch corresponding configuration
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            var driverCategory = _driverCategoryService
                .GetSingleFactureOutputKind(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);

            if (driverCategory == null)
            {
                // We need to add new driver category
                var driverCategoryToAdd = Mapper.Map<DriverCategory>(entity);
                driverCategoryToAdd.BranchId = branchId;
                driverCategoryToAdd.BranchEntityId = entity.Id;
                driverCategoryToAdd.IsDefinedOnServer = false;
                _driverCategoryService.Add(driverCategoryToAdd);
            }
            else
            {
                var driverCategoryToEdit = Mapper.Map<DriverCategory>(entity);
                driverCategoryToEdit.Id = driverCategory.Id;
                driverCategoryToEdit.BranchId = branchId;
                driverCategoryToEdit.BranchEntityId = entity.Id;
                driverCategoryToEdit.IsDefinedOnServer = false;
                _driverCategoryService.Edit(driverCategoryToEdit);
            }

            return UpdatedEntityResult.Succeeded();
        }

        #endregion

        #region members

        /// <summary>
        /// Adds or edits a branch-defined member kind; unlike most methods here, the edit path
        /// changes the loaded row in place.
        /// </summary>
        public UpdatedEntityResult UpdateMemberKind(int branchId, MemberKindDto entity)
        {
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            // In this mode UpdateMember looks member kinds up by server Id, so branch copies are
            // not stored and the push is acknowledged as success.
            if (branchConfiguration.IsMemberKindsDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var memberKind = _memberKindService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);

            if (memberKind == null)
            {
                var memberKindToAdd = new MemberKind
                {
                    BranchId = branchId,
                    BranchEntityId = entity.Id,
                    IsDefinedOnServer = false,
                    Name = entity.Name
                };
                _memberKindService.Add(memberKindToAdd);
            }
            else
            {
                // Only the flag and Name are changed on the stored row; its other columns keep
                // their current values.
                memberKind.IsDefinedOnServer = false;
                memberKind.Name = entity.Name;
                _memberKindService.Edit(memberKind);
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Mirrors UpdateMemberKind's skip rule, but builds the saved object with the mapper on
        /// both paths.
        /// </summary>
        public UpdatedEntityResult UpdateMemberIntroductionMethod(int branchId, MemberIntroductionMethodDto entity)
        {
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            // Matches UpdateMember, which resolves introduction methods by server Id when this
            // flag is set.
            if (branchConfiguration.IsMemberIntroductionMethodsDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var memberIntroductionMethod = _memberIntroductionMethodService
                .GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);

            if (memberIntroductionMethod == null)
            {
                var memberIntroductionMethodToAdd = Mapper.Map<global::Zennenex.POS.Model.Members.EntityModels.MemberIntroductionMethod>(entity);
                memberIntroductionMethodToAdd.BranchId = branchId;
                memberIntroductionMethodToAdd.BranchEntityId = entity.Id;
                memberIntroductionMethodToAdd.IsDefinedOnServer = false;
                _memberIntroductionMethodService.Add(memberIntroductionMethodToAdd);
            }
            else
            {
                var memberIntroductionMethodToEdit = Mapper.Map<global::Zennenex.POS.Model.Members.EntityModels.MemberIntroductionMethod>(entity);
                memberIntroductionMethodToEdit.Id = memberIntroductionMethod.Id;
                memberIntroductionMethodToEdit.BranchId = branchId;
                memberIntroductionMethodToEdit.BranchEntityId = entity.Id;
                memberIntroductionMethodToEdit.IsDefinedOnServer = false;
                _memberIntroductionMethodService.Edit(memberIntroductionMethodToEdit);
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Discount groups have no server-defined mode and IsDefinedOnServer is not set here;
        /// UpdateMember always finds them by branch pair.
        /// </summary>
        public UpdatedEntityResult UpdateDiscountGroup(int branchId, DiscountGroupDto entity)
        {
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            var discountGroup = _discountGroupService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);

            if (discountGroup == null)
            {
                var discountGroupToAdd = Mapper.Map<DiscountGroup>(entity);
                discountGroupToAdd.BranchId = branchId;
                discountGroupToAdd.BranchEntityId = entity.Id;
                _discountGroupService.Add(discountGroupToAdd);
            }
            else
            {
                var discountGroupToEdit = Mapper.Map<DiscountGroup>(entity);
                discountGroupToEdit.Id = discountGroup.Id;
                discountGroupToEdit.BranchId = branchId;
                discountGroupToEdit.BranchEntityId = entity.Id;
                _discountGroupService.Edit(discountGroupToEdit);
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Resolves up to six references for the member, reports the first unresolved one, then
        /// adds or edits the member with server foreign keys.
        /// </summary>
        public UpdatedEntityResult UpdateMember(int branchId, MemberDto entity)
        {
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            // As with drivers, id 1 is acknowledged without any lookup or write.
            if (entity.Id == 1)
            {
                return UpdatedEntityResult.Succeeded();
            }

            // Set properties

            MemberKind memberKind = null;
            MemberIntroductionMethod memberIntroductionMethod = null;
            Menu menu = null;
            Region region = null;
            Account account = null;
            DiscountGroup discountGroup = null;

            // The flag decides how MemberKindId is read: as a server Id when set, otherwise as the
            // branch-local id matched against BranchEntityId within this branch.
            if (branchConfiguration.IsMemberKindsDefinedOnServer)
            {
                memberKind = _memberKindService.GetSingle(mk => mk.Id == entity.MemberKindId);
            }
            else
            {
                memberKind = _memberKindService.GetSingle(mk => mk.BranchId == branchId && mk.BranchEntityId == entity.MemberKindId);
            }

            if (branchConfiguration.IsMemberIntroductionMethodsDefinedOnServer)
            {
                memberIntroductionMethod = _memberIntroductionMethodService.GetSingle(m => m.Id == entity.IntroductionMethodId);
            }
            else
            {
                memberIntroductionMethod = _memberIntroductionMethodService
                    .GetSingle(m => m.BranchId == branchId && m.BranchEntityId == entity.IntroductionMethodId);
            }

            // Menu and region below follow the same flag-driven choice between server Id and
            // branch pair.
            if (branchConfiguration.IsMenuDefinedOnServer)
            {
                menu = _menuService.GetSingle(m => m.Id == entity.DefaultMenuId);
            }
            else
            {
                menu = _menuService.GetSingle(m => m.BranchId == branchId && m.BranchEntityId == entity.DefaultMenuId);
            }

            if (branchConfiguration.IsRegionsDefinedOnServer)
            {
                region = _regionService.GetSingle(r => r.Id == entity.RegionId);
            }
            else
            {
                region = _regionService.GetSingle(r => r.BranchId == branchId && r.BranchEntityId == entity.RegionId);
            }

            // Account and discount group are looked up only for non-null ids, so a null id leaves
            // the reference empty without failing.
            if (entity.AccountId != null)
            {
                account = GetBranchAccount(branchConfiguration, entity.AccountId);
            }

            if (entity.DiscountGroupId != null)
            {
                discountGroup = _discountGroupService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.DiscountGroupId);
            }

            // When the DTO says the member is defined on the server, it is matched by Name, Tell
            // and branch instead of the branch id; a null flag counts as false and uses the branch
            // pair.
            var member = entity.IsDefinedOnServer.GetValueOrDefault() 
                ? _memberService.GetSingle(m => m.Name == entity.Name && m.BranchId == branchId && m.Tell == entity.Tell)
                : _memberService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);

            // Checks run in a fixed order and the first unresolved reference is returned; no
            // member row has been written at this point.
            if (memberKind == null && entity.MemberKindId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.MemberKind, entity.MemberKindId.Value);
            }

            if (memberIntroductionMethod == null && entity.IntroductionMethodId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.MemberIntroductionMethod, entity.IntroductionMethodId.Value);
            }

            if (menu == null && entity.DefaultMenuId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Menu, entity.DefaultMenuId.Value);
            }

            if (region == null && entity.RegionId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Region, entity.RegionId.Value);
            }

            if (account == null && entity.AccountId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Account, entity.AccountId.Value);
            }

            if (discountGroup == null && entity.DiscountGroupId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.DiscountGroup, entity.DiscountGroupId.Value);
            }

            if (member == null)
            {
                // We need to add new member
                var memberToAdd = Mapper.Map<Member>(entity);
                memberToAdd.BranchId = branchId;
                memberToAdd.BranchEntityId = entity.Id;
                // A new member is always stored with the flag false, whatever the DTO says.
                memberToAdd.IsDefinedOnServer = false;
                
                memberToAdd.MemberKindId = memberKind?.Id;
                memberToAdd.IntroductionMethodId = memberIntroductionMethod?.Id;
                memberToAdd.RegionId = region?.Id;
                memberToAdd.DefaultMenuId = menu?.Id;
                memberToAdd.AccountId = account?.Id;
                memberToAdd.DiscountGroupId = discountGroup?.Id;
                _memberService.Add(memberToAdd);
            }
            else
            {
                var memberToEdit = Mapper.Map<Member>(entity);
                memberToEdit.Id = member.Id;
                memberToEdit.BranchId = branchId;
                memberToEdit.BranchEntityId = entity.Id;
                // Unlike the add path, an edit keeps the DTO's flag, null becoming false.
                memberToEdit.IsDefinedOnServer = entity.IsDefinedOnServer.GetValueOrDefault();
                memberToEdit.MemberKindId = memberKind?.Id;
                memberToEdit.IntroductionMethodId = memberIntroductionMethod?.Id;
                memberToEdit.RegionId = region?.Id;
                memberToEdit.DefaultMenuId = menu?.Id;
                memberToEdit.AccountId = account?.Id;
                memberToEdit.DiscountGroupId = discountGroup?.Id;
                _memberService.Edit(memberToEdit);
            }

            return UpdatedEntityResult.Succeeded();
        }

        #endregion

        #region financial

        /// <summary>
        /// Adds or edits a bank POS device; an account is required, and its id is passed to Failed
        /// as is, without unwrapping a nullable.
        /// </summary>
        public UpdatedEntityResult UpdateBankPos(int branchId, BankPosDto entity)
        {
            // Get configurations
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            var bankPos = _bankPosService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);

            // Runs before the existence branch, so a device whose account cannot be resolved is
            // neither added nor edited.
            var account = GetBranchAccount(branchConfiguration, entity.AccountId);

            if (account == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Account, entity.AccountId);
            }

            // One object serves both paths; it gets the stored Id only when a matching row exists.
            var toSave = Mapper.Map<BankPos>(entity);
            toSave.BranchId = branchId;
            toSave.BranchEntityId = entity.Id;
            toSave.IsDefinedOnServer = false;
            toSave.AccountId = account.Id;
            if (bankPos == null)
            {
                _bankPosService.Add(toSave);
            }
            else
            {
                // Without this Id the edit would not point at the existing row found by the branch
                // pair.
                toSave.Id = bankPos.Id;
                _bankPosService.Edit(toSave);
            }

            return UpdatedEntityResult.Succeeded();
        }

        #endregion

        #region sales

        /// <summary>
        /// Same pattern as UpdateBankPos: the account must resolve, then one mapped object is added
        /// or edited by branch pair.
        /// </summary>
        public UpdatedEntityResult UpdateCompanyCard(int branchId, CompanyCardDto entity)
        {
            // Get configurations
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            var companyCard = _companyCardService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);
                
            var account = GetBranchAccount(branchConfiguration, entity.AccountId);

            if (account == null )
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Account, entity.AccountId);
            }

            var toSave = Mapper.Map<CompanyCard>(entity);
            toSave.BranchId = branchId;
            toSave.BranchEntityId = entity.Id;
            toSave.IsDefinedOnServer = false;
            toSave.AccountId = account.Id;
            if (companyCard == null)
            {
                _companyCardService.Add(toSave);
            }
            else
            {
                toSave.Id = companyCard.Id;
                _companyCardService.Edit(toSave);
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Validates the facture against the configuration, syncs the header, deletes its
        /// containers and re-syncs them from the DTO.
        /// </summary>
        public UpdatedEntityResult UpdateFacture(int branchId, FactureDto entity)
        {
            // Get configurations
            var branchConfiguration = _branchConfigurationService.GetSingle(b => b.BranchId == branchId, "Branch");

            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            // Validate facture
            var validateFactureResult = ValidateFactureSync(entity, branchConfiguration);

            // A validation failure returns before anything is written, so the stored facture stays
            // as it was.
            if (!validateFactureResult.IsSucceed)
            {
                return validateFactureResult;
            }

            // Sync facture
            var facture = SyncFacture(entity, branchConfiguration);
            
            // Delete all facture containers
            _factureService.DeleteFactureContainers(facture.Id);

            // Sync facture containers 
            validateFactureResult = SyncFactureContainers(facture.Id, entity.FactureContainers, branchConfiguration);

            // The container sync result is returned as is; by this point the header has been
            // synced and the old containers deleted, and the deletion needs the header's server Id
            // from SyncFacture.
            return validateFactureResult;
        }

        #endregion
        
    }
}
