/*
 * Provides a combo box that lists users, showing each one by Username and keying it by Id. The
 * constructor first registers the control as its own handler, then, outside the designer, gets the
 * user service that GetItems reads from.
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
    public class ComboBoxUser : ucBaseGenericComboBoxItemSelector<User>, IComboBoxItemSelectorHandler<User>
    {
        /// <summary>
        /// Stays null when the control is built in the designer, so GetItems works only at run
        /// time.
        /// </summary>
        private IUserService _service;
        public ComboBoxUser()
        {
            this.setHandler(this);
            if (DesignMode)
                return;

            // DesignMode is not yet reliable inside a constructor, so the license usage mode is
            // checked as well.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            _service = Controller.GetService<IUserService>();
        }

        public Func<User, string> DisplaySelector
        {
            get
            {
                return ug => ug.Username;
            }
        }

        public IEnumerable<User> GetItems()
        {
            return _service.GetAll();
        }

        public Func<User, int> PrimaryKeySelector
        {
            get
            {
                return ug => ug.Id;
            }
        }
    }
}
