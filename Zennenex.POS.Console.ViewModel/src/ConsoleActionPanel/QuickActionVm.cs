/*
 * Pairs a console action with a bindable position index for display in a quick action list.
 */
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionPanel
{
    public class QuickActionVm : DependencyObject
    {

        public QuickActionVm(int index, BaseActionVm action)
        {
            Action = action;
            Index = index;
        }


        /// <summary>
        /// This is a plain property, so replacing Action after construction raises no change
        /// notification, while Index is a dependency property and can be bound and updated.
        /// </summary>
        public BaseActionVm Action { get; set; }

        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }
        public static readonly DependencyProperty IndexProperty =
            DependencyProperty.Register("Index", typeof(int), typeof(QuickActionVm), new PropertyMetadata(0));



    }
}
