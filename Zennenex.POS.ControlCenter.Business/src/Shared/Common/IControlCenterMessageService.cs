/*
 * Declares the ControlCenterMessage entity service plus a parameterless delete call.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.ControlCenter.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Shared.Common
{
    public interface IControlCenterMessageService : IEntityService<ControlCenterMessage>
    {
        #region Services

        /// <summary>
        /// Takes no id or filter, so which messages go is left to the implementation.
        /// </summary>
        void DeleteControlCenterMessage();

        #endregion
    }
}
