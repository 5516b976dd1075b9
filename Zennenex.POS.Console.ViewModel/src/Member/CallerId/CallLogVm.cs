/*
 * Exposes one call log list for binding. With no setter, bindings always see the same
 * ObservableCollection, and its add and remove events drive view updates.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member.CallerId
{
    public class CallLogVm : DependencyObject
    {
        private readonly ObservableCollection<CallVm> _callLogs = new ObservableCollection<CallVm>();

        public ObservableCollection<CallVm> CallLogs
        {
            get { return _callLogs; }
        }
    }
}
