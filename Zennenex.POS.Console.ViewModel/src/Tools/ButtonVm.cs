using Zennenex.POS.ViewModel;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Tools
{
    /// <summary>
    /// One button of a dialog's button list: its caption and the command it runs.
    /// </summary>
    public class ButtonVm : DependencyObject
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(ButtonVm), new PropertyMetadata(""));
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(AlwaysOnCommand), typeof(ButtonVm), new PropertyMetadata(null));
        public AlwaysOnCommand Command { get => (AlwaysOnCommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }
}
