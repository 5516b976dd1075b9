/*
 * Adds no state or behavior beyond DependencyObject and only provides a distinct type.
 */
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member.CallerId
{
    public class CallerIdVm : DependencyObject
    {
    }
}
