/*
 * Returns the full list of ceremony types from IReservationCermonyTypeService, resolved through
 * Controller.GetService on each call. Failures are logged and rethrown as an ApplicationException
 * holding only the original message, so the exception type and stack are not passed on.
 */
using System;
using System.Collections.Generic;
using log4net;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
namespace Zennenex.POS.BusinessLogic.Console.Reservation
{
    public class ReservationCermonyType
    {
        public static string LogAppenderName = Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);

        public static List<Model.Sales.EntityModels.ReservationCermonyType> GetAll()
        {
            try
            {
                return Controller.GetService<IReservationCermonyTypeService>().GetReservationCermonyTypes();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
