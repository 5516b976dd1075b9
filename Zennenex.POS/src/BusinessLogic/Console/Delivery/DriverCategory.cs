/*
 * Loads driver categories and saves their drivers. GetAll returns Saloon categories sorted by
 * name, with the first driver whose Id is 1 taken out. The static GetAllDriverCategories returns
 * every kind as new category objects holding only active drivers. Save writes back each driver of
 * a category through the driver service. Errors are logged under "WPF-BLL" and rethrown as
 * ApplicationException with the message only.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using DriverCategoryEntity = Zennenex.POS.Model.Delivery.EntityModels.DriverCategory;

namespace Zennenex.POS.BusinessLogic.Console.Delivery
{
    public class DriverCategory
    {
        public static string LogAppenderName = Settings.LogAppenderName;
        readonly static ILog Logger = LogManager.GetLogger(LogAppenderName);

        public DriverCategory()
        {
        }

        public List<DriverCategoryEntity> GetAll()
        {
            try
            {
                IDriverCategoryService driverCategoryServices = Controller.GetService<IDriverCategoryService>();
                var driversCategories = driverCategoryServices.GetAllFactureOutputKinds(new[] { "Drivers" })
                    .Where(w => w.DriverCategoryTypeId == (int)FactureOutputType.Saloon)
                    .OrderBy(d => d.Name)
                    .ToList();
                // Only the first driver with Id 1 is removed: once it is found, isRemoved stops
                // the outer loop, so later categories are not scanned.
                bool isRemoved = false;
                foreach (var driverCategory in driversCategories)
                {
                    if (isRemoved)
                        break;

                    foreach (var driver in driverCategory.Drivers)
                    {
                        if (driver.Id == 1)
                        {
                            driverCategory.Drivers.Remove(driver);
                            isRemoved = true;
                            // The break must follow Remove at once, because continuing to
                            // enumerate a standard .NET collection that was just changed throws
                            // InvalidOperationException.
                            break;
                        }
                    }
                }
                return driversCategories; 
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Only the drivers are edited, with one Edit call each; the category's own fields, such as
        /// Name, are not saved.
        /// </summary>
        public void Save(DriverCategoryEntity model)
        {
            try
            {
                IDriverService service =
                    Controller.GetService<IDriverService>();
                foreach (var driver in model.Drivers)
                {
                    service.Edit(driver);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public static List<DriverCategoryEntity> GetAllDriverCategories()
        {
            try
            {
                // No type filter is applied here, so categories of every DriverCategoryTypeId come
                // back. Each is copied into a new entity whose Drivers list holds only active
                // drivers, leaving the loaded categories' lists unchanged.
                return Controller.GetService<IDriverCategoryService>().GetAllFactureOutputKinds().Select(p => new DriverCategoryEntity
                {
                    Id = p.Id,
                    Name = p.Name,
                    DriverCategoryTypeId = p.DriverCategoryTypeId,
                    Drivers = p.Drivers.Where(q => q.IsActive == true).ToList()
                }).ToList();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
