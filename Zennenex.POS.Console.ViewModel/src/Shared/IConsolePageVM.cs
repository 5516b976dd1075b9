/*
 * A console page view model reports which ConsolePageKind it is through this read-only property.
 */
using Zennenex.Infrastructure.Enums;

namespace Zennenex.POS.Console.ViewModel.Shared
{
    public interface IConsolePageVM
    {
        ConsolePageKind ConsolePageKind { get; }
    }
}
