/*
 * Provides a combo box of only those user groups whose BranchId is null, showing each by Name and
 * keying it by Id. The control registers itself as its handler first; outside the designer it then
 * gets the user group service that GetItems uses.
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
    public class ComboBoxUserGroupControlCenterSelector : ucBaseGenericComboBoxItemSelector<UserGroup>, IComboBoxItemSelectorHandler<UserGroup>
    {
        private IUserGroupService _service;
        public ComboBoxUserGroupControlCenterSelector()
        {
            this.setHandler(this);
            if (DesignMode)
                return;

            // This is a second design-time guard, because DesignMode can still read false while
            // the constructor runs.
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
            // Only groups whose BranchId is null are returned; any group with a branch set is left
            // out.
            return _service.GetMany(u=>u.BranchId==null);
        }

        public Func<UserGroup, int> PrimaryKeySelector
        {
            get
            {
                return ug => ug.Id;
            }
        }
    }
}
