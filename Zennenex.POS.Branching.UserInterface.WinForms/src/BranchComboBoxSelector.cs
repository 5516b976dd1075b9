/*
 * Fills a generic combo box with branches: it registers itself as the control's item handler,
 * loads every branch from a branch service obtained at runtime, and shows each branch's Name while
 * keying it by Id.
 */
using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Branching.UserInterface.WinForms.ComboBoxSelectors
{
    public class BranchComboBoxSelector : ucBaseGenericComboBoxItemSelector<Branch>, IComboBoxItemSelectorHandler<Branch>
    {
        private IBranchService _service;

        public BranchComboBoxSelector()
        {
            // This runs before the design-time checks, so the handler is registered even when the
            // designer creates the control.
            setHandler(this);

            // Both design-time checks return before Controller.GetService is called, so designer
            // construction never resolves a service.
            if (DesignMode)
                return;

            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            _service = Controller.GetService<IBranchService>();
        }

        public IEnumerable<Branch> GetItems()
        {
            return _service.GetAll();
        }

        public Func<Branch, string> DisplaySelector
        {
            get { return b => b.Name; }
        }

        public Func<Branch, int> PrimaryKeySelector
        {
            get { return b => b.Id; }
        }
    }
}
