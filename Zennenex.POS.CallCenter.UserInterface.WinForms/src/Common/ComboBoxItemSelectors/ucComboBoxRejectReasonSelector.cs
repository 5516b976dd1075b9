/*
 * Fills a combo box with call center reject reasons fetched from a resolved service. The control
 * registers itself as the handler that supplies items, display text and keys.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Common.ComboBoxItemSelectors
{
    public class ucComboBoxRejectReasonSelector : ucBaseGenericComboBoxItemSelector<CallCenterRejectReason>, IComboBoxItemSelectorHandler<CallCenterRejectReason>
    {
        private ICallCenterRejectReasonService _service;

        public ucComboBoxRejectReasonSelector()
        {
            // Registered before the design-time checks, so the handler is set even in the
            // designer.
            setHandler(this);
            if (DesignMode) return;
            // DesignMode is unreliable inside a constructor, so the license usage mode is also
            // checked.
            if (System.ComponentModel.LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;
            _service = Controller.GetService<ICallCenterRejectReasonService>();
        }

        public IEnumerable<CallCenterRejectReason> GetItems()
        {
            // Relies on _service, which is resolved only outside design time.
            return _service.GetAll();
        }

        public System.Func<CallCenterRejectReason, string> DisplaySelector { get { return (rr) => rr.Name; } }
        public System.Func<CallCenterRejectReason, int> PrimaryKeySelector { get { return (rr) => rr.Id; } }
    }
}
