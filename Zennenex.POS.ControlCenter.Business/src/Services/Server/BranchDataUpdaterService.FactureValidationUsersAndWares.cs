/*
 * Receives records sent by a branch and stores them in the control center, translating each
 * branch-local reference into the control-center row id. Most lookups match a row by the sending
 * branch's BranchId plus the id the branch used (BranchEntityId), and the DTO fields are
 * overwritten with the found Id. Facture validation and container saving stop at the first
 * reference that cannot be found and return a failed result carrying a data type and the unmatched
 * id. The user, user group and ware updates load the branch configuration first, and its
 * IsMenuDefinedOnServer and IsUserGroupsDefinedOnServer flags decide whether a row is looked up by
 * server Id, skipped or upserted per branch.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Sales.Business.Shared;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.LegacyInventory.Business.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public partial class BranchDataUpdaterService : IBranchDataUpdaterService
    {
        /// <summary>
        /// Validate references
        /// </summary>
        private UpdatedEntityResult ValidateFactureSync(FactureDto entity, ControlCenterBranchConfiguration config)
        {
            //Validate User
            Zennenex.POS.Model.Security.EntityModels.User user = GetBranchUser(config, entity.UserId);
            // GetBranchUser is called even when UserId is null. A null result is only an error
            // when the facture actually named a user, so a facture without a user passes and keeps
            // UserId null.
            if (user == null && entity.UserId.HasValue)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Facture, entity.UserId.Value);
            }
            else
            {
                // From here on entity.UserId holds a control-center id. Running this method again
                // on the same DTO would look that id up as if it were a branch id.
                entity.UserId = user?.Id;
            }

            //Validate BankPos
            if (entity.BankPosId.HasValue)
            {
                // For example, branch 5 sending BankPosId 12 finds the row with BranchId 5 and
                // BranchEntityId 12, and 12 is replaced with that row's Id.
                var bankPos = _bankPosService.GetSingle(b=> b.BranchId == config.BranchId && b.BranchEntityId == entity.BankPosId);
                if (bankPos == null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.Facture_BankPos, entity.BankPosId.Value);
                }
                else
                {
                    entity.BankPosId = bankPos.Id;
                }
            }

            //Validate CompanyCardId
            if (entity.CompanyCardId.HasValue)
            {
                var companyCard = _companyCardService.GetSingle(cc => cc.BranchId == config.BranchId && cc.BranchEntityId == entity.CompanyCardId);
                if (companyCard == null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.Facture_CompanyCard, entity.CompanyCardId.Value);
                }
                else
                {
                    entity.CompanyCardId = companyCard.Id;
                }
            }

            //Validate PayoffUser
            if (entity.PayoffUserId.HasValue)
            {
                var payoffUser = GetBranchUser(config, entity.PayoffUserId);
                if (payoffUser == null)
                {
                    // A missing payoff user is reported with the same Facture data type as a
                    // missing main user, so only the returned id tells the two cases apart.
                    return UpdatedEntityResult.Failed(UpdatedDataType.Facture, entity.PayoffUserId.Value);
                }
                else
                {
                    entity.PayoffUserId = payoffUser.Id;
                }
            }

            //Validate FactureContainers
            if (entity.FactureContainers == null || !entity.FactureContainers.Any())
            {
                // A null or empty container list is rejected and reported with the facture's own
                // Id. This check runs after the user, bank POS, company card and payoff user
                // fields were already rewritten, so those fields stay mapped when it fails.
                return UpdatedEntityResult.Failed(UpdatedDataType.Facture_NullFactureContainerList, entity.Id);
            }
            //Member
            POS.Model.Members.EntityModels.Member member = null;
            // A member id of 1, or any member when the branch is a call-center client, is matched
            // by server Id directly. Any other id is treated as branch-local.
            if (entity.MemberId == 1 || config.Branch.IsCallCenterClient)
            {
                member = _memberService.GetSingle(m => m.Id == entity.MemberId);
            }
            else
            {
                member = _memberService.GetSingle(m => m.BranchId == config.BranchId && m.BranchEntityId == entity.MemberId);
            }
            // Only an id that was sent but not found fails. Otherwise MemberId becomes the found
            // member's Id or null.
            if (entity.MemberId.HasValue && member == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Facture_Member, entity.MemberId.Value);
            }
            else
            {
                entity.MemberId = member?.Id;
            }
            //FactureOutput
            POS.Model.Delivery.EntityModels.Driver factureOutput =
                entity.FactureOutputId == 1?
                _driverService.GetSingleFactureOutput(d => d.Id == 1) :
                _driverService.GetSingleFactureOutput(d => d.BranchId == config.BranchId && d.BranchEntityId == entity.FactureOutputId);
            // As with members, FactureOutputId 1 is matched by server Id and any other value by
            // branch and BranchEntityId. The lookup runs even when the id is null, and only a sent
            // id that is not found fails.
            if (entity.FactureOutputId.HasValue && factureOutput == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Facture_FactureOutput, entity.FactureOutputId.Value);
            }
            else
            {
                entity.FactureOutputId = factureOutput?.Id;
            }

            // At this point every checked reference in the DTO holds a control-center id.
            // Containers are not saved here; SyncFactureContainers saves them separately.
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Saves each container under an already stored facture, stopping at the first container or
        /// description that fails. Rows added before the failure are not removed here, so part of
        /// the list can remain stored.
        /// </summary>
        private UpdatedEntityResult SyncFactureContainers(int factureId, List<FactureContainerDto> factureContainers, ControlCenterBranchConfiguration config)
        {
            foreach (var factureContainer in factureContainers)
            {
                // Validation returns the control-center ware and menu ids through out parameters.
                // They replace the branch ids that the mapper copies below.
                var validationResult = ValidateFactureContainerSync(factureContainer, config, out int? relatedWareId, out int? relatedMenuId);
                if (!validationResult.IsSucceed)
                {
                    return validationResult;
                }

                //Save
                var newFactureContainer = AutoMapper.Mapper.Map<FactureContainer>(factureContainer);
                // The mapped descriptions are cleared so they are not stored together with the
                // container while still holding branch DescriptionIds. Each one is added below
                // after its id is mapped.
                newFactureContainer.FactureContainerDescriptions.Clear();
                newFactureContainer.BranchId = config.BranchId;
                newFactureContainer.FactureId = factureId;
                newFactureContainer.WareId = relatedWareId;
                newFactureContainer.MenuId = relatedMenuId;
                _factureContainerService.Add(newFactureContainer);
                //Description
                foreach (var factureContainerDescription in factureContainer.FactureContainerDescriptions)
                {
                    // newFactureContainer.Id is read after Add, so the descriptions rely on Add
                    // having set the generated key on the entity.
                    validationResult = SyncFactureContainerDescription(newFactureContainer.Id, factureContainerDescription, config);
                    if (!validationResult.IsSucceed)
                    {
                        return validationResult;
                    }
                }
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// When the menu is defined on the server, ware and menu are matched by server Id;
        /// otherwise they are matched by branch and BranchEntityId. The out ids are set before the
        /// checks, and a null WareId or MenuId is not an error.
        /// </summary>
        private UpdatedEntityResult ValidateFactureContainerSync(FactureContainerDto factureContainer, ControlCenterBranchConfiguration config, out int? relatedWareId, out int? relatedMenuId)
        {
            Zennenex.POS.Model.LegacyInventory.EntityModels.Ware ware = config.IsMenuDefinedOnServer ?
            _wareService.GetSingle(w => w.Id == factureContainer.WareId) :
            _wareService.GetSingle(w => w.BranchId == config.BranchId && w.BranchEntityId == factureContainer.WareId);
            Zennenex.POS.Model.LegacyInventory.EntityModels.Menu menu = config.IsMenuDefinedOnServer ?
            _menuService.GetSingle(m => m.Id == factureContainer.MenuId) :
            _menuService.GetSingle(m => m.BranchId == config.BranchId && m.BranchEntityId == factureContainer.MenuId);
            relatedMenuId = menu?.Id;
            relatedWareId = ware?.Id;
            // Ware is checked before menu, so when both are missing only Ware_NotFound is
            // reported.
            if (ware == null && factureContainer.WareId.HasValue)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Ware_NotFound, factureContainer.WareId.Value);
            }
            if (menu == null && factureContainer.MenuId.HasValue)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Menu_NotFound, factureContainer.MenuId.Value);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Any description that cannot be found fails. There is no allowance for an empty id as
        /// there is for wares and menus.
        /// </summary>
        private UpdatedEntityResult SyncFactureContainerDescription(int factureContainerId, FactureContainerDescriptionDto factureContainerDescription, ControlCenterBranchConfiguration config)
        {
            //Description
            var description = config.IsMenuDefinedOnServer ?
            _descriptionService.GetSingle(d => d.Id == factureContainerDescription.DescriptionId) :
            _descriptionService.GetSingle(d => d.BranchId == config.BranchId && d.BranchEntityId == factureContainerDescription.DescriptionId);
            if (description == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Description, factureContainerDescription.DescriptionId);
            }
            var newFactureContainerDescription = AutoMapper.Mapper.Map<FactureContainerDescription>(factureContainerDescription);
            newFactureContainerDescription.BranchId = config.BranchId;
            newFactureContainerDescription.FactureContainerId = factureContainerId;
            // The mapper copied the branch DescriptionId, so it is replaced with the found row's
            // Id before saving.
            newFactureContainerDescription.DescriptionId = description.Id;
            _factureContainerDescriptionService.Add(newFactureContainerDescription);
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// A user defined on the server is not copied. Instead, a link row ties the branch's user
        /// id to the server user with the same username and no BranchId. Users defined on the
        /// branch are inserted or updated by BranchId and BranchEntityId.
        /// </summary>
        public UpdatedEntityResult UpdateUser(int branchId, UserDto entity)
        {
            //Validate
            ControlCenterBranchConfiguration config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (config == null)
            {
                // A missing configuration throws instead of returning a failed result, because
                // every later lookup depends on it.
                throw new System.Exception($"There is no configuration for Branch: {branchId}");
            }
            //Save/Update
            if (entity.IsDefinedOnServer == true)
            {
                // The link is looked up by branch and the branch's user id and is added only when
                // absent, so repeated calls for the same user keep a single link.
                var centralUser = _centralUserService.GetSingle(cu => cu.BranchId == branchId && cu.BranchUserId == entity.Id);
                if (centralUser == null)
                {
                    var user = _userService.GetSingle(u => u.BranchId == null && u.Username == entity.Username);
                    var relatedCentralUser = new ControlCenterCentralUser()
                    {
                        BranchId = branchId,
                        CentralUserId = user.Id,
                        BranchUserId = entity.Id
                    };
                    _centralUserService.Add(relatedCentralUser);
                }
                return UpdatedEntityResult.Succeeded();
            }
            else
            {
                UserGroup userGroup = null;
                // The group is resolved by server Id or by branch mapping depending on
                // IsUserGroupsDefinedOnServer. This matches UpdateUserGroup, which stores branch
                // groups only when that flag is false.
                if (config.IsUserGroupsDefinedOnServer)
                {
                    userGroup = _userGroupService.GetSingle(ug => ug.Id == entity.UserGroupId);
                }
                else
                {
                    userGroup = _userGroupService.GetSingle(ug => ug.BranchId == branchId && ug.BranchEntityId == entity.UserGroupId);
                }
                Zennenex.POS.Model.Accounting.EntityModels.Account account = null;
                if (entity.AccountId.HasValue)
                {
                    account = _accountService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.AccountId);
                }
                // All lookups run before any check, and all checks run before any write. A missing
                // group or account therefore leaves the stored user unchanged.
                var existingUser = _userService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);
                //Validate
                if (userGroup == null && entity.UserGroupId.HasValue)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.UserGroup_NotFound, entity.UserGroupId.Value);
                }
                if (account == null && entity.AccountId.HasValue)
                {
                    // A missing account is reported with the Account_ParentsAccount data type.
                    return UpdatedEntityResult.Failed(UpdatedDataType.Account_ParentsAccount, entity.AccountId.Value);
                }
                //Save/Update
                if (existingUser == null)
                {
                    // A new user keeps the branch's id in BranchEntityId and is marked as not
                    // defined on the server.
                    var user = new Zennenex.POS.Model.Security.EntityModels.User()
                    {
                        BranchId = branchId,
                        BranchEntityId = entity.Id,
                        AccountId = account?.Id,
                        Address = entity.Address,
                        Descriptions = entity.Descriptions,
                        FullName = entity.FullName,
                        IsConsoleOnly = entity.IsConsoleOnly,
                        IsDefinedOnServer = false,
                        IsEnable = entity.IsEnable,
                        IsLoggedIn = entity.IsLoggedIn,
                        PasswordEncrypted = Infrastructure.Security.Shared.EncryptionService.Encrypt(entity.Password.ConvertToSecureString(), entity.Password.ConvertToSecureString()),
                        Tell = entity.Tell,
                        UserGroupId = userGroup?.Id,
                        Username = entity.Username,
                    };
                    _userService.Add(user);
                }
                else
                {
                    // The existing row is overwritten field by field and set to IsDefinedOnServer
                    // false, the same as the insert path. BranchId and BranchEntityId stay as they
                    // are because they were used to find the row.
                    existingUser.IsDefinedOnServer = false;
                    existingUser.AccountId = account?.Id;
                    existingUser.Address = entity.Address;
                    existingUser.Descriptions = entity.Descriptions;
                    existingUser.FullName = entity.FullName;
                    existingUser.IsConsoleOnly = entity.IsConsoleOnly;
                    existingUser.IsEnable = entity.IsEnable;
                    existingUser.IsLoggedIn = entity.IsLoggedIn;
                    // The password is encrypted again from the plain value on each update, so the
                    // stored value follows the password the branch last sent.
                    existingUser.PasswordEncrypted = Infrastructure.Security.Shared.EncryptionService.Encrypt(entity.Password.ConvertToSecureString(), entity.Password.ConvertToSecureString());
                    existingUser.Tell = entity.Tell;
                    existingUser.UserGroupId = userGroup?.Id;
                    existingUser.Username = entity.Username;
                    _userService.Edit(existingUser);
                }
                return UpdatedEntityResult.Succeeded();
            }
        }
        public UpdatedEntityResult UpdateUserGroup(int branchId, UserGroupDto entity)
        {
            //Validate
            ControlCenterBranchConfiguration config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (config == null)
            {
                throw new System.Exception($"There is no configuration for Branch: {branchId}");
            }
            // When groups are defined on the server, branch groups are not stored, and the call
            // reports success without writing anything.
            if (config.IsUserGroupsDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            //Save/Update
            var baseData = _userGroupService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.Id);
            // This is an upsert keyed on BranchId and BranchEntityId. Only the name and
            // descriptions are copied, and the row is marked as branch-defined either way.
            if (baseData == null)
            {
                UserGroup newUserGroup = new UserGroup()
                {
                    BranchId = branchId,
                    BranchEntityId = entity.Id,
                    IsDefinedOnServer = false,
                    Descriptions = entity.Descriptions,
                    Name = entity.Name,
                };
                _userGroupService.Add(newUserGroup);
            }
            else
            {
                baseData.IsDefinedOnServer = false;
                baseData.Name = entity.Name;
                baseData.Descriptions = entity.Descriptions;
                _userGroupService.Edit(baseData);
            }
            return UpdatedEntityResult.Succeeded();
        }
        public UpdatedEntityResult UpdateWare(int branchId, WareDto entity)
        {
            //Validate
            ControlCenterBranchConfiguration config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (config == null)
            {
                throw new System.Exception($"There is no configuration for Branch: {branchId}");
            }
            // When the menu is defined on the server, wares sent by the branch are not stored, and
            // the call still succeeds.
            if (config.IsMenuDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            //Save
            var baseData = _wareService.GetSingle(e => e.BranchId == branchId && e.BranchEntityId == entity.Id);
            // The category and give-food place are looked up even when their ids are null. A
            // missing row fails only when an id was sent, and the category is checked first.
            var wareCategory = _wareCategoryService.GetSingle(wc => wc.BranchId == branchId && wc.BranchEntityId == entity.WareCategoryId);
            var giveFoodPlace = _giveFoodPlaceService.GetSingle(gfp => gfp.BranchId == branchId && gfp.BranchEntityId == entity.GiveFoodPlaceId);
            if (wareCategory == null && entity.WareCategoryId.HasValue)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.WareCategory_NotFound, entity.WareCategoryId.Value);
            }
            if (giveFoodPlace == null && entity.GiveFoodPlaceId.HasValue)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.GiveFoodPlace_NotFound, entity.GiveFoodPlaceId.Value);
            }
            if (baseData == null)
            {
                // The mapped ware's references and keys are replaced with control-center ids and
                // the branch mapping before it is added.
                Ware newWare = AutoMapper.Mapper.Map<Ware>(entity);
                newWare.WareCategoryId = wareCategory?.Id;
                newWare.GiveFoodPlaceId = giveFoodPlace?.Id;
                newWare.BranchId = branchId;
                newWare.BranchEntityId = entity.Id;
                _wareService.Add(newWare);
            }
            else
            {
                // The edit path maps a new Ware from the DTO and copies only the stored Id onto it
                // instead of changing baseData. Its values therefore come entirely from the DTO
                // and the resolved references.
                var ware = AutoMapper.Mapper.Map<Ware>(entity);
                ware.Id = baseData.Id;
                ware.WareCategoryId = wareCategory?.Id;
                ware.GiveFoodPlaceId = giveFoodPlace?.Id;
                ware.BranchId = branchId;
                ware.BranchEntityId = entity.Id;
                _wareService.Edit(ware);
            }
            // Success is returned after either the add or the edit. Every failure path returns
            // before anything is written.
            return UpdatedEntityResult.Succeeded();
        }
    }
}
