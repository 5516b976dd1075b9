/*
 * Represents one caller ID line's state as a single dependency property that bound views can
 * observe.
 */
using Zennenex.Infrastructure.Enums;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member.CallerId
{
    public class CallerIdLine : DependencyObject
    {
        /// <summary>
        /// A new line reads as Free until LineStatus is assigned.
        /// </summary>
        public static readonly DependencyProperty LineStatusProperty = DependencyProperty.Register("LineStatus", typeof(CallerIdLineStatus), typeof(CallerIdLine), new PropertyMetadata(CallerIdLineStatus.Free));

        public CallerIdLineStatus LineStatus
        {
            get { return (CallerIdLineStatus)GetValue(LineStatusProperty); }
            set { SetValue(LineStatusProperty, value); }
        }
    }

}
