using Zennenex.CallerId.Model;
using Zennenex.POS.ViewModel;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.CallerId
{
    /// <summary>
    /// The button of one active caller-ID line: its line, caption, display status and the call it
    /// currently shows (null when the line is idle).
    /// </summary>
    public class CallerIdButtonVm : DependencyObject
    {
        /// <summary>
        /// The call shown on this button; set while a call rings or is answered, cleared when it
        /// ends or is missed.
        /// </summary>
        public CallerIdInfo callerIdInfo { get; set; }

        public LineEventArgs LineEventArgs { get; set; }

        public static readonly DependencyProperty LineNumberProperty = DependencyProperty.Register(nameof(LineNumber), typeof(int), typeof(CallerIdButtonVm), new PropertyMetadata(0));
        public int LineNumber { get => (int)GetValue(LineNumberProperty); set => SetValue(LineNumberProperty, value); }

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(nameof(Title), typeof(string), typeof(CallerIdButtonVm), new PropertyMetadata(""));
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        public static readonly DependencyProperty FilterTextProperty = DependencyProperty.Register(nameof(FilterText), typeof(string), typeof(CallerIdButtonVm), new PropertyMetadata(""));
        public string FilterText { get => (string)GetValue(FilterTextProperty); set => SetValue(FilterTextProperty, value); }

        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(nameof(Status), typeof(Status), typeof(CallerIdButtonVm), new PropertyMetadata(Status.Default));
        public Status Status { get => (Status)GetValue(StatusProperty); set => SetValue(StatusProperty, value); }

        /// <summary>
        /// A line's button is disabled until its first call arrives.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.Register(nameof(IsEnabled), typeof(bool), typeof(CallerIdButtonVm), new PropertyMetadata(false));
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(nameof(Command), typeof(AlwaysOnCommand), typeof(CallerIdButtonVm), new PropertyMetadata(null));
        public AlwaysOnCommand Command { get => (AlwaysOnCommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }
}
