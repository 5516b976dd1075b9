using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms.Client.TouchScreenSelectors
{
    /// <summary>
    /// Touch-screen buttons over pending requests; the text of each comes from the handler set by
    /// the owner.
    /// </summary>
    public class ucTouchScreenPendingRequestSelector : ucBaseGenericSimpleTouchScreenItemSelector<PendingRequest>
    {
    }
}
