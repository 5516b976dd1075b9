/*
 * Business-layer entry points for reservations cover creating and editing them with their item
 * rows (ReservationContainers), recording history snapshots, deleting, listing, checking time
 * clashes and alarms, and printing. Add and Edit both write a ReservationHistory row through
 * AddReservationHistory. Add records the new state after the service assigns an Id, while Edit
 * records the previous state before any change. Services are resolved through
 * Controller.GetService per call, and failures are logged and rethrown as an ApplicationException
 * holding only the message. GetAll(ServiceType) and PrintReservation are instance methods, so
 * callers need an instance for those two.
 */
using log4net;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.PrintController.Accounting;

namespace Zennenex.POS.BusinessLogic.Console.Reservation
{
    public class Reservation
    {
        /// <summary>
        /// Logger is created from this value once at type initialization; later assignments do not
        /// affect it.
        /// </summary>
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        /// <summary>
        /// Copies the caller's fields into a new entity instead of passing the object itself, so
        /// the service sees only these fields plus fresh containers without Id or ReservationId. A
        /// null CreatedOn becomes the current time.
        /// </summary>
        public static Model.Sales.EntityModels.Reservation Add(Model.Sales.EntityModels.Reservation reservation)
        {
            try
            {
                var entity = new Model.Sales.EntityModels.Reservation();
                entity.UserId = reservation.UserId;
                entity.CreatedOn = reservation.CreatedOn ?? DateTime.Now;
                entity.IsActive = reservation.IsActive;
                entity.ReservationName = reservation.ReservationName;
                entity.Tell = reservation.Tell;
                entity.Mobile = reservation.Mobile;
                entity.Address = reservation.Address;
                entity.FromDate = reservation.FromDate;
                entity.EarnestMoney = reservation.EarnestMoney;
                entity.IsDone = reservation.IsDone;
                entity.IsSaloon = reservation.IsSaloon;
                entity.IsAlarmActive = reservation.IsAlarmActive;
                entity.AlarmDate = reservation.AlarmDate;
                entity.ExtraPercent = reservation.ExtraPercent;
                entity.GuestCount = reservation.GuestCount;
                entity.Description = reservation.Description;
                entity.NationalCode = reservation.NationalCode;
                entity.CeremonyTypeId = reservation.CeremonyTypeId;
                entity.ToDate = reservation.ToDate;
                // A null price becomes 0, and Convert.ToInt32 throws OverflowException if the
                // value is outside int range.
                entity.CashPrice =Convert.ToInt32(reservation.CashPrice ?? 0);
                entity.BankPosPrice = Convert.ToInt32(reservation.BankPosPrice ?? 0);
                entity.BankPosId = reservation.BankPosId;
                entity.Discount = reservation.Discount;
                entity.Service = reservation.Service;
                entity.MemberId = reservation.MemberId;
                entity.EarnestMoneyDate = reservation.EarnestMoneyDate;
                entity.EarnestMoneyUserId = reservation.EarnestMoneyUserId;
                entity.CompanyCardId = reservation.CompanyCardId;
                entity.CompanyCardPrice = reservation.CompanyCardPrice;
                // ReservationContainers must not be null, or this foreach throws
                // NullReferenceException.
                foreach (var reservationContainer in reservation.ReservationContainers)
                {
                    entity.ReservationContainers.Add(new ReservationContainer()
                    {
                        MenuId = reservationContainer.MenuId,
                        Quantity = reservationContainer.Quantity,
                        WareId = reservationContainer.WareId
                    });
                }
                // The stored entity's Id is copied back to the caller's object, which then feeds
                // the history snapshot and is the value returned.
                entity = Controller.GetService<IReservationService>().Add(entity);
                reservation.Id = entity.Id;
                if (reservation != null) AddReservationHistory(reservation);
                return reservation;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Order matters: the previous snapshot is written first, then the stored items are
        /// deleted, then the reservation is edited and its items are rebuilt.
        /// </summary>
        public static Model.Sales.EntityModels.Reservation Edit(Model.Sales.EntityModels.Reservation reservation,
            Model.Sales.EntityModels.Reservation previousVeservation)
        {
            try
            {
                // The snapshot comes from previousVeservation, so history holds the state before
                // this edit; passing null skips it.
                if (previousVeservation != null) AddReservationHistory(previousVeservation);
                // Every stored container of this reservation is removed before the rebuild, so an
                // item the caller dropped from the list is gone afterwards.
                var uow = Controller.GetService<IReservationContainerService>();
                var reservationContainers =
                    uow.GetMany(r => r.ReservationId == reservation.Id);
                foreach (var reservationContainer in reservationContainers)
                    uow.Delete(reservationContainer);
                // Unlike Add, the caller's object itself goes to the service.
                var entity = Controller.GetService<IReservationService>()
                    .Edit(reservation);
                foreach (var reservationContainer in reservation.ReservationContainers)
                {
                    // An item whose quantity is 0 is not re-added, so it ends up deleted.
                    if (reservationContainer.Quantity == 0)
                        continue;
                    // The incoming Id is reused, and ReservationId is always set to the edited
                    // reservation's Id.
                    uow.Add(new ReservationContainer
                    {
                        Id = reservationContainer.Id,
                        MenuId = reservationContainer.MenuId,
                        Quantity = reservationContainer.Quantity,
                        ReservationId = reservation.Id,
                        WareId = reservationContainer.WareId
                    });
                }
                // Returns what IReservationService.Edit produced, not the caller's object.
                return entity;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Builds one history row from the given reservation and its items; Add passes the new
        /// state and Edit passes the old one.
        /// </summary>
        private static void AddReservationHistory(Model.Sales.EntityModels.Reservation reservation)
        {
            try
            {
                var reservationHistoryService = Controller.GetService<IReservationHistoryService>();
                var reservationHistory = new ReservationHistory();
                reservationHistory.ReservationId = reservation.Id;
                reservationHistory.UserId = reservation.UserId;
                reservationHistory.CreatedOn = reservation.CreatedOn ?? DateTime.Now;
                reservationHistory.IsActive = reservation.IsActive;
                reservationHistory.ReservationName = reservation.ReservationName;
                reservationHistory.Tell = reservation.Tell;
                reservationHistory.Mobile = reservation.Mobile;
                reservationHistory.Address = reservation.Address;
                reservationHistory.FromDate = reservation.FromDate;
                reservationHistory.EarnestMoney = reservation.EarnestMoney;
                reservationHistory.IsDone = reservation.IsDone;
                reservationHistory.IsSaloon = reservation.IsSaloon;
                reservationHistory.IsAlarmActive = reservation.IsAlarmActive;
                reservationHistory.AlarmDate = reservation.AlarmDate;
                // ExtraPercent is stored in the history's ExtraPrice field.
                reservationHistory.ExtraPrice = reservation.ExtraPercent;
                reservationHistory.GuestCount = reservation.GuestCount;
                reservationHistory.Description = reservation.Description;
                reservationHistory.NationalCode = reservation.NationalCode;
                reservationHistory.CeremonyTypeId = reservation.CeremonyTypeId;
                reservationHistory.ToDate = reservation.ToDate;
                reservationHistory.CashPrice = Convert.ToInt32(reservation.CashPrice ?? 0);
                reservationHistory.BankPosPrice =Convert.ToInt32(reservation.BankPosPrice ?? 0);
                // BankPosId and CompanyCardId are copied only when non-zero, so a 0 or null leaves
                // the history field unset.
                if ((reservation.BankPosId ?? 0) != 0)
                    reservationHistory.BankPosId = Convert.ToInt32(reservation.BankPosId);
                reservationHistory.Discount = reservation.Discount;
                reservationHistory.Service = reservation.Service;
                reservationHistory.MemberId = reservation.MemberId;
                reservationHistory.EarnestMoneyDate = reservation.EarnestMoneyDate;
                reservationHistory.EarnestMoneyUserId = reservation.EarnestMoneyUserId;
                if ((reservation.CompanyCardId ?? 0) != 0)
                    reservationHistory.CompanyCardId = reservation.CompanyCardId;
                reservationHistory.CompanyCardPrice = reservation.CompanyCardPrice;
                // Every item is copied, including items with a quantity of 0.
                foreach (var reservationContainer in reservation.ReservationContainers)
                {
                    reservationHistory.ReservationItemHistories.Add(new ReservationItemHistory()
                    {
                        MenuId = reservationContainer.MenuId,
                        Quantity = reservationContainer.Quantity,
                        WareId = reservationContainer.WareId
                    });
                }
                reservationHistoryService.Add(reservationHistory);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Only the id is passed; the service decides what else is removed with the reservation.
        /// </summary>
        public static void Delete(int reservationId)
        {
            try
            {
                Controller.GetService<IReservationService>().Delete(reservationId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Returns open reservations, meaning IsDone false and IsActive true. ServiceType.Saloon
        /// selects those with IsSaloon true, and any other value selects those with IsSaloon false.
        /// </summary>
        public List<Model.Sales.EntityModels.Reservation> GetAll(ServiceType serviceType)
        {
            try
            {
                // These include paths load related rows with each result; Drivers is not among
                // them.
                var predicateIncludes = new[]
                {
                    "ReservationContainers", "ReservationCermonyType", "ReservationContainers.Ware",
                    "ReservationContainers.Ware.WareDescriptions", "ReservationContainers.Ware.WareDescriptions.Description",
                    "Member", "Member.MemberGroups","Member.MemberKind","Member.Region","Member.MemberAddresses"
                };
                var uow = Controller.GetService<IReservationService>();
                if (serviceType == ServiceType.Saloon)
                    return uow.GetMany(r => r.IsDone == false && r.IsActive==true &&
                                            r.IsSaloon == true, predicateIncludes);
                return uow.GetMany(r => r.IsDone == false && r.IsActive==true &&
                                        r.IsSaloon == false, predicateIncludes);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Every stored reservation, hall and delivery, with the same related data as GetAll(serviceType).
        /// </summary>
        public static List<Model.Sales.EntityModels.Reservation> GetAll()
        {
            try
            {
                // No filter on IsDone, IsActive or IsSaloon, and Drivers is loaded in addition to
                // the paths used by the filtered overload.
                return Controller.GetService<IReservationService>().GetAll("ReservationContainers", "ReservationCermonyType", "ReservationContainers.Ware",
                    "ReservationContainers.Ware.WareDescriptions", "ReservationContainers.Ware.WareDescriptions.Description",
                    "Member", "Member.MemberGroups", "Member.MemberKind", "Member.Region", "Member.MemberAddresses", "Drivers");
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public static int GetTotalReservation()
        {
            try
            {
                return Controller.GetService<IReservationService>().GetTotalReservation();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// The id of another open reservation of the table whose time overlaps from..to, or 0 when
        /// there is none. reservationId is the one being edited, so it never clashes with itself.
        /// </summary>
        public static int CheckReservationDateAndTable(DateTime from, DateTime to, int tableId, int reservationId)
        {
            try
            {
                // Overlap uses strict comparisons. Example: a stored booking from 18:00 to 20:00
                // clashes with a request from 19:00 to 21:00 (18 < 21 and 20 > 19), but not with
                // one from 20:00 to 22:00, because 20 > 20 is false, so back-to-back bookings are
                // allowed. The value in tableId is matched against the ids in Drivers.
                var clash = Controller.GetService<IReservationService>().GetMany(r => r.Id != reservationId && r.IsActive && !r.IsDone &&
                    r.Drivers.Any(d => d.Id == tableId) && r.FromDate < to && r.ToDate > from).FirstOrDefault();
                // Takes only the first match, or 0 when there is none.
                return clash?.Id ?? 0;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Open reservations are filtered by the service and then listed in memory, where the alarm
        /// test runs. A row counts when its alarm is set and active and its date falls in the
        /// current year and month on a day no later than today. Example: on the 15th, an alarm on
        /// the 3rd of the same month counts, while one on the 28th of the previous month does not,
        /// because the month differs.
        /// </summary>
        public static bool ExistReservationToday(ServiceType serviceType)
        {
            try
            {
                var uow = Controller.GetService<IReservationService>();
                if (serviceType == ServiceType.Saloon)
                    return uow.GetMany(r => r.IsDone == false && r.IsActive==true && r.IsSaloon == true).ToList()
                               .Where(r => r.AlarmDate != null &&
                                           r.AlarmDate.Value.Date.Year == DateTime.Now.Date.Year &&
                                           r.AlarmDate.Value.Date.Month == DateTime.Now.Date.Month &&
                                           r.AlarmDate.Value.Date.Day <= DateTime.Now.Date.Day &&
                                           r.AlarmDate.Value.Date.Hour <= DateTime.Now.Date.Hour &&
                                           r.AlarmDate.Value.Date.Minute <= DateTime.Now.Date.Minute &&
                                           r.IsAlarmActive).ToList().Count != 0;
                return uow.GetMany(r => r.IsDone == false && r.IsActive==true && r.IsSaloon == false).ToList()
                               .Where(r => r.AlarmDate != null &&
                                           r.AlarmDate.Value.Date.Year == DateTime.Now.Date.Year &&
                                           r.AlarmDate.Value.Date.Month == DateTime.Now.Date.Month &&
                                           r.AlarmDate.Value.Date.Day <= DateTime.Now.Date.Day &&
                                           r.AlarmDate.Value.Date.Hour <= DateTime.Now.Date.Hour &&
                                           r.AlarmDate.Value.Date.Minute <= DateTime.Now.Date.Minute &&
                                           r.IsAlarmActive).ToList().Count != 0;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public void PrintReservation(int id)
        {
            try
            {                
                // A new PrintController is built on each call and given only the id.
                new PrintController.Accounting.PrintController().PrintReservation(id);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
