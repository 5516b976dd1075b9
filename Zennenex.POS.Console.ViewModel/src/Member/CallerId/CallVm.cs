/*
 * Holds one call's time, duration and status as WPF dependency properties, so bound views update
 * whenever any of them is set.
 */
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member.CallerId
{

    public class CallVm : DependencyObject
    {
        /// <summary>
        /// An unset call time reads as default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public static readonly DependencyProperty CallTimeProperty = DependencyProperty.Register("CallTime", typeof(DateTime), typeof(CallVm), new PropertyMetadata(default(DateTime)));

        public DateTime CallTime
        {
            get { return (DateTime)GetValue(CallTimeProperty); }
            set { SetValue(CallTimeProperty, value); }
        }

        /// <summary>
        /// An unset duration reads as TimeSpan.Zero.
        /// </summary>
        public static readonly DependencyProperty CallDurationProperty = DependencyProperty.Register("CallDuration", typeof(TimeSpan), typeof(CallVm), new PropertyMetadata(default(TimeSpan)));

        public TimeSpan CallDuration
        {
            get { return (TimeSpan)GetValue(CallDurationProperty); }
            set { SetValue(CallDurationProperty, value); }
        }

        /// <summary>
        /// A new CallVm reports Answered until CallStatus is set explicitly, so an unset call looks
        /// answered.
        /// </summary>
        public static readonly DependencyProperty CallStatusProperty = DependencyProperty.Register("CallStatus", typeof(CallStatus), typeof(CallVm), new PropertyMetadata(CallStatus.Answered));

        public CallStatus CallStatus
        {
            get { return (CallStatus)GetValue(CallStatusProperty); }
            set { SetValue(CallStatusProperty, value); }
        }

    }
}
