using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Zennenex.POS.Console.ViewModel.Dialog;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The one dialog view: shows its DataContext, the view model DialogService hands it, through the
    /// implicit DataTemplates of Views/Templates.xaml (loaded into the application's resources by App).
    /// </summary>
    public class DialogWindow : Window, IDialog
    {
        public DialogWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            var content = new ContentControl();
            content.SetBinding(ContentControl.ContentProperty, new Binding());
            Content = content;
        }
    }
}
