using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using Zennenex.Infrastructure.UserInterface.WinForms.BaseControls;

namespace Settings.Tests
{
    public class TouchScreenItemSelectorTests
    {
        [Fact]
        public void DefaultGridShowsTheFirstItemOnItsOneButton()
        {
            using (var form = new Form())
            {
                var selector = new ucBaseGenericSimpleTouchScreenItemSelector<string>();
                form.Controls.Add(selector);
                // Items is assigned while the control is already shown.
                form.Show();
                selector.Items = new List<string> { "Tea", "Soup" };

                var buttons = form.Controls.Find("mainContainer", true)[0].Controls;
                // The default grid has a single button, so only the first item, "Tea", appears.
                Assert.Single(buttons);
                Assert.Equal("Tea", buttons[0].Text);
            }
        }
    }
}
