/*
 * Code-behind for a XAML-defined user control, whose constructor only loads its markup through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Zennenex.POS.Console.View.Styles
{
    public partial class DictionaryContainingScrollbarStyle : UserControl
    {
        public DictionaryContainingScrollbarStyle()
        {
            InitializeComponent();
        }
    }
}
