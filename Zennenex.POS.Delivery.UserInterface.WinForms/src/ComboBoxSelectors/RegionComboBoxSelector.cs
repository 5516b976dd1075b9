using System;
using System.Collections.Generic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.UserInterface.WinForms.ComboBoxSelectors
{
    public class RegionComboBoxSelector : ucBaseGenericComboBoxItemSelector<Region>, IComboBoxItemSelectorHandler<Region>
    {
        private IRegionService _service;

        public RegionComboBoxSelector()
        {
            // The handler is registered before the design-time returns, so the base control has it
            // in the designer too.
            setHandler(this);

            if (DesignMode)
                return;

            // DesignMode is not yet reliable inside a constructor, so the LicenseManager check
            // also catches the designer.
            if (System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            // _service is set only here, at run time. In the designer it stays null.
            _service = Controller.GetService<IRegionService>();
        }

        public IEnumerable<Region> GetItems()
        {
            return _service.GetAll();
        }

        public Func<Region, string> DisplaySelector
        {
            get { return r => r.Name; }
        }

        public Func<Region, int> PrimaryKeySelector
        {
            get { return r => r.Id; }
        }
    }
}
