/*
 * Provides a combo box listing every user group that the service's GetAll returns, showing each by
 * Name and keying it by Id. It has the same structure as the branch-filtered group selector,
 * without that filter.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace Zennenex.POS.Security.UserInterface.WinForms.ComboBoxSelectors
{
    public class ComboBoxUserGroupSelector : ucBaseGenericComboBoxItemSelector<UserGroup>, IComboBoxItemSelectorHandler<UserGroup>
    {
        private IUserGroupService _service;
        public ComboBoxUserGroupSelector()
        {
            // This call runs before the design-time returns, so the handler is set even in the
            // designer, where _service stays null.
            this.setHandler(this);
            if (DesignMode)
                return;

            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            _service = Controller.GetService<IUserGroupService>();
        }

        public Func<UserGroup, string> DisplaySelector
        {
            get
            {
                return ug => ug.Name;
            }
        }

        public IEnumerable<UserGroup> GetItems()
        {
            return _service.GetAll();
        }

        /// <summary>
        /// The key is Id, so two groups with the same Name remain distinct selections.
        /// </summary>
        public Func<UserGroup, int> PrimaryKeySelector
        {
            get
            {
                return ug => ug.Id;
            }
        }


    }
}
