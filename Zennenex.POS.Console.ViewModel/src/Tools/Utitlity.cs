/*
 * Converts between ConsoleMode and ServiceType. GetServiceType maps Common and Online directly and
 * falls back to Common. ConvertConsoleModeToServiceType handles Saloon, FastFoodService and
 * DeliveryService itself and passes other modes to GetServiceType. The reverse conversion reads
 * the console's current mode for Network.
 */
using System;
using Zennenex.Infrastructure.Enums;

namespace Zennenex.POS.Console.ViewModel.Tools
{
    public static class Utitlity
    {
        public static ServiceType GetServiceType(ConsoleMode consoleMode)
        {

            switch (consoleMode)
            {
                case ConsoleMode.Common:
                    return ServiceType.Common;
                case ConsoleMode.Online:
                    return ServiceType.Online;
                // Any mode not handled by either conversion method ends up as Common.
                default:
                    return ServiceType.Common;
            }
        }

        public static ConsoleMode ConvertServiceKindToConsoleMode(ServiceType serviceType)
        {
            // Common is the starting value, so service types without a case, such as Saloon,
            // Packaging or Delivery, convert to Common.
            var consoleMode = ConsoleMode.Common;
            switch (serviceType)
            {
                case ServiceType.Common:
                    consoleMode = ConsoleMode.Common;
                    break;
                case ServiceType.Account:
                    consoleMode = ConsoleMode.Common;
                    break;
                case ServiceType.Network:
                    // Network takes whatever mode the console window is in at call time, so the
                    // result depends on that shared state.
                    consoleMode = Zennenex.POS.Console.ViewModel.ConsoleWindowVm.Instance.ConsoleMode;
                    break;
                case ServiceType.Online:
                    consoleMode = ConsoleMode.Online;
                    break;
            }
            return consoleMode;
        }

        /// <summary>
        /// The service kind a console mode takes its orders in; modes without one go through
        /// GetServiceType.
        /// </summary>
        public static ServiceType ConvertConsoleModeToServiceType(this ConsoleMode consoleMode)
        {
            switch (consoleMode)
            {
                case ConsoleMode.Saloon:
                    return ServiceType.Saloon;
                case ConsoleMode.FastFoodService:
                    return ServiceType.Packaging;
                case ConsoleMode.DeliveryService:
                    return ServiceType.Delivery;
                default:
                    return GetServiceType(consoleMode);
            }
        }
    }
}
