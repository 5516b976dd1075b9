/*
 * Writes reservations, invoice payments, bill statuses and driver assignments to SQL Server
 * through stored procedures, and reads or records customer-club purchase data with direct SQL.
 * Each method opens its own SqlConnection from CurrentSettings.ConnectionString and closes it in a
 * finally block, so no connection is shared between calls. The reservation, bill and pay-off
 * writers build batches of INSERT statements as text, quoting strings with ToSqlText and passing
 * other values through IsNullValue, then hand the whole batch to a procedure as one string
 * parameter. Procedures report failure through a first result row whose hasError column, when
 * true, becomes an exception carrying ErrorMessage. AssignInvoiceToDrive stores the RowRevision it
 * reads back on the invoice, and PayOffFacture sends the invoice's current RowRevision to its
 * procedure.
 */
using System.Data;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.SettingController.Business.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Zennenex.POS.Data.Context;

namespace Zennenex.POS.Sales.Data.SqlServer
{
	public partial class SalesContext : BaseDbContext
	{
        /// <summary>
        /// Turns a string into a Unicode T-SQL literal for the text batches below; null becomes the
        /// bare keyword NULL, so the column receives a SQL null rather than the text NULL.
        /// </summary>
        private static string ToSqlText(string value)
        {
            // Doubling each single quote keeps the literal closed at the right place: O'Neil
            // becomes N'O''Neil'.
            return value == null ? "NULL" : "N'" + value.Replace("'", "''") + "'";
        }
        /// <summary>
        /// Inserts a new reservation and its container lines through the ReservationCreateNew
        /// procedure, and returns the same object with Id set from the procedure's first result
        /// row.
        /// </summary>
        internal Reservation AddReservation(Reservation reservation)
		{
		    // A fresh connection for every call; the finally block below closes it whether the
		    // procedure succeeds, reports an error or throws.
		    SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
		    {
		        // The batch starts empty and grows by concatenation: one header statement first,
		        // then one statement per container.
		        string query = "";

		        // The twenty-eight placeholders map by position to the column list, so adding or
		        // removing a column means changing the list, the VALUES row and the argument list
		        // together. Text columns go through ToSqlText, and every other value goes through
		        // IsNullValue, whose output is pasted into the statement as is. CashPrice and
		        // BankPosPrice are replaced with 0 when null, so those two columns never receive a
		        // null from this method.
		        query += string.Format(@"
INSERT INTO #Reserv
        (
	      USER_ID,
	      RESERVATION_IS_ACTIVE_BL,
	      RESERVATION_RESERVER_NAME_VC,
	      RESERVATION_RESERVER_TELL_VC,
	      RESERVATION_RESERVER_MOBILE_VC,
	      RESERVATION_RESERVER_ADDRESS_VC,
	      RESERVATION_EARNEST_MONEY_IN,
	      RESERVATION_IS_DONE_BL,
	      RESERVATION_SALOON_BL,
	      RESERVATION_IS_ALARM_ACTIVE_BL,
	      RESERVATION_ALARM_DATATIME_DT,
	      RESERVATION_EXTRA_PERCENT_IN,
	      RESERVATION_GUEST_COUNT_IN,
	      RESERVATION_DESCRIPTION_VC,
	      RESERVATION_RESERVER_MELLICODE_VC,
	      RESERVATION_CEREMONY_TYPE_ID,
	      RESERVATION_FROM_DATETIME_DT,
	      RESERVATION_TO_DATETIME_DT,
	      RESERVATION_CASH_PRICE_IN,
	      RESERVATION_BANK_POS_PRICE_IN,
	      RESERVATION_BANK_POS_ID,
	      RESERVATION_Discount,
	      RESERVATION_Service,
	      MemberId,
	      EarnestMoneyDate,
	      EarnestMoneyUserId,
	      CompanyCardId,
	      CompanyCardPrice
        )
VALUES  (
          {0},
          {1} ,
          {2} , 
          {3} , 
          {4} ,
          {5} ,
          {6} ,
          {7} ,
          {8} , 
          {9} , 
          {10} , 
          {11} , 
          {12} , 
          {13} , 
          {14} , 
          {15} , 
          {16} ,
          {17} , 
          {18} ,
          {19} , 
          {20} , 
          {21} , 
          {22}  ,
          {23} , 
          {24} , 
          {25} ,
          {26} , 
          {27}  
        )
",
IsNullValue(reservation.UserId),
IsNullValue(reservation.IsActive),
ToSqlText(reservation.ReservationName),
ToSqlText(reservation.Tell),
ToSqlText(reservation.Mobile),
ToSqlText(reservation.Address),
IsNullValue(reservation.EarnestMoney),
IsNullValue(reservation.IsDone),
IsNullValue(reservation.IsSaloon),
IsNullValue(reservation.IsAlarmActive),
IsNullValue(reservation.AlarmDate),
IsNullValue(reservation.ExtraPercent),
IsNullValue(reservation.GuestCount),
ToSqlText(reservation.Description),
ToSqlText(reservation.NationalCode),
IsNullValue(reservation.CeremonyTypeId),
IsNullValue(reservation.FromDate),
IsNullValue(reservation.ToDate),
IsNullValue(reservation.CashPrice ?? 0),
IsNullValue(reservation.BankPosPrice ?? 0),
IsNullValue(reservation.BankPosId),
IsNullValue(reservation.Discount),
IsNullValue(reservation.Service),
IsNullValue(reservation.MemberId),
IsNullValue(reservation.EarnestMoneyDate),
IsNullValue(reservation.EarnestMoneyUserId),
IsNullValue(reservation.CompanyCardId),
IsNullValue(reservation.CompanyCardPrice)
); 
		    
		        // ReservationContainers must not be null; each container adds one INSERT into
		        // #ReservContainer after the header insert, and an empty collection leaves only
		        // the header statement in the batch.
		        foreach (var item in reservation.ReservationContainers)
		        {
		           
		            // The container INSERT lists no reservation column; these rows reach the
		            // database only as part of the same batch as the #Reserv row.
		            query += string.Format(@"
INSERT INTO #ReservContainer
        (
	        WARE_ID,
	        MENU_ID,
	        WARE_QUANTITY_VC
        )
VALUES  (
          {0},
          {1} ,
          {2}  
        )
",
IsNullValue(item.WareId),
IsNullValue(item.MenuId),
IsNullValue(item.Quantity)
); 
		            
		        }
                // A newly created SqlConnection starts closed, so this check always leads to
                // opening it here.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                var cmd = new SqlCommand();
                // The whole statement batch travels as the single @query parameter rather than
                // being executed directly on this connection.
                cmd.CommandText = "ReservationCreateNew";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@query", query);
                // Only the first entry of Drivers is used, sent as @tableId; a null or empty list
                // sends a database null instead.
                if (reservation.Drivers != null && reservation.Drivers.Count > 0)
                {

                    cmd.Parameters.AddWithValue("@tableId", reservation.Drivers.First().Id);
                }
                else
                {
                    cmd.Parameters.AddWithValue("@tableId", DBNull.Value);
                }
               
                // Only the first row is examined: the loop breaks after one read, and if the
                // procedure returns no rows the reservation comes back with its Id unchanged.
                SqlDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    // A true hasError turns the procedure's ErrorMessage into an exception, which
                    // the catch block below rewraps; Id is read only when no error is flagged.
                    if (Convert.ToBoolean(dataReader["hasError"]))
                        throw new Exception(dataReader["ErrorMessage"].ToString());
                    reservation.Id = Convert.ToInt32(dataReader["Id"]);
                    break;
                }
                return reservation;
            }
		    catch (Exception e)
		    {

                // Every failure, whether a hasError row, a SqlException or a conversion error,
                // reaches the caller as a plain Exception with the same message text.
                throw new Exception(e.Message);
            }
		    finally
		    {
                // Runs after the return value is produced as well as after a throw, closing the
                // connection opened above.
                conn.Close();
            }


		}
        /// <summary>
        /// Updates an existing reservation through ReservationEdit, sending the same header and
        /// container batch as AddReservation except that the first column is RESERVATION_ID taken
        /// from reservation.Id instead of USER_ID.
        /// </summary>
        internal Reservation EditReservation(Reservation reservation)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                // Built the same way as in AddReservation: one header statement, then one
                // statement per container.
                string query = "";

                // Same positional mapping as in AddReservation: {0} is the reservation's Id, and
                // the remaining twenty-seven placeholders line up with the same columns and
                // arguments, including the 0 default for null cash and card-reader prices.
                query += string.Format(@"
INSERT INTO #Reserv
        (
          RESERVATION_ID,
	      RESERVATION_IS_ACTIVE_BL,
	      RESERVATION_RESERVER_NAME_VC,
	      RESERVATION_RESERVER_TELL_VC,
	      RESERVATION_RESERVER_MOBILE_VC,
	      RESERVATION_RESERVER_ADDRESS_VC,
	      RESERVATION_EARNEST_MONEY_IN,
	      RESERVATION_IS_DONE_BL,
	      RESERVATION_SALOON_BL,
	      RESERVATION_IS_ALARM_ACTIVE_BL,
	      RESERVATION_ALARM_DATATIME_DT,
	      RESERVATION_EXTRA_PERCENT_IN,
	      RESERVATION_GUEST_COUNT_IN,
	      RESERVATION_DESCRIPTION_VC,
	      RESERVATION_RESERVER_MELLICODE_VC,
	      RESERVATION_CEREMONY_TYPE_ID,
	      RESERVATION_FROM_DATETIME_DT,
	      RESERVATION_TO_DATETIME_DT,
	      RESERVATION_CASH_PRICE_IN,
	      RESERVATION_BANK_POS_PRICE_IN,
	      RESERVATION_BANK_POS_ID,
	      RESERVATION_Discount,
	      RESERVATION_Service,
	      MemberId,
	      EarnestMoneyDate,
	      EarnestMoneyUserId,
	      CompanyCardId,
	      CompanyCardPrice
        )
VALUES  (
          {0},
          {1} ,
          {2} , 
          {3} , 
          {4} ,
          {5} ,
          {6} ,
          {7} ,
          {8} , 
          {9} , 
          {10} , 
          {11} , 
          {12} , 
          {13} , 
          {14} , 
          {15} , 
          {16} ,
          {17} , 
          {18} ,
          {19} , 
          {20} , 
          {21} , 
          {22}  ,
          {23} , 
          {24} , 
          {25} ,
          {26} , 
          {27}  
        )
",
IsNullValue(reservation.Id),
IsNullValue(reservation.IsActive),
ToSqlText(reservation.ReservationName),
ToSqlText(reservation.Tell),
ToSqlText(reservation.Mobile),
ToSqlText(reservation.Address),
IsNullValue(reservation.EarnestMoney),
IsNullValue(reservation.IsDone),
IsNullValue(reservation.IsSaloon),
IsNullValue(reservation.IsAlarmActive),
IsNullValue(reservation.AlarmDate),
IsNullValue(reservation.ExtraPercent),
IsNullValue(reservation.GuestCount),
ToSqlText(reservation.Description),
ToSqlText(reservation.NationalCode),
IsNullValue(reservation.CeremonyTypeId),
IsNullValue(reservation.FromDate),
IsNullValue(reservation.ToDate),
IsNullValue(reservation.CashPrice ?? 0),
IsNullValue(reservation.BankPosPrice ?? 0),
IsNullValue(reservation.BankPosId),
IsNullValue(reservation.Discount),
IsNullValue(reservation.Service),
IsNullValue(reservation.MemberId),
IsNullValue(reservation.EarnestMoneyDate),
IsNullValue(reservation.EarnestMoneyUserId),
IsNullValue(reservation.CompanyCardId),
IsNullValue(reservation.CompanyCardPrice)
); 

                // Every container of the edited reservation is sent again; the text carries no
                // marker saying which lines are new, changed or removed.
                foreach (var item in reservation.ReservationContainers)
                {

                    query += string.Format(@"
INSERT INTO #ReservContainer
        (
	        WARE_ID,
	        MENU_ID,
	        WARE_QUANTITY_VC
        )
VALUES  (
          {0},
          {1} ,
          {2}  
        )
",
IsNullValue(item.WareId),
IsNullValue(item.MenuId),
IsNullValue(item.Quantity)
);

                }
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                var cmd = new SqlCommand();
                cmd.CommandText = "ReservationEdit";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@query", query);
                // Same driver rule as in AddReservation: the first driver's Id, or a database null
                // when there is none.
                if (reservation.Drivers != null && reservation.Drivers.Count > 0)
                {
                    cmd.Parameters.AddWithValue("@tableId", reservation.Drivers.First().Id);

                }
                else
                {
                    cmd.Parameters.AddWithValue("@tableId", DBNull.Value);
                }
               
                // Nothing is read back except the error flag, so the returned object is exactly
                // the one passed in, with no fields refreshed.
                SqlDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    if (Convert.ToBoolean(dataReader["hasError"]))
                        throw new Exception(dataReader["ErrorMessage"].ToString());
                    
                    break;
                }
                return reservation;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }


        }
        /// <summary>
        /// Asks BistPayPayFactures to settle invoices for the given bank and user; the method
        /// returns nothing and signals failure only by throwing.
        /// </summary>
        internal void PaidFactures(int bankId, int userId)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                var cmd = new SqlCommand();
                cmd.CommandText = "BistPayPayFactures";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@bankId", bankId);
                cmd.Parameters.AddWithValue("@userId", userId);
              
                // The first row, if any, is checked for hasError; an empty result is treated as
                // success.
                SqlDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    if (Convert.ToBoolean(dataReader["hasError"]))
                        throw new Exception(dataReader["ErrorMessage"].ToString());
                   
                    break;
                }
                return;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Sends one status per bill to BistPayUpdateBillStatus as a single batch of INSERTs into
        /// #tmpBill.
        /// </summary>
        internal void UpdateBillStatus(List<BistPayBill> bistPayBills)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                string query = "";

                // Each bill needs a non-null Status, since its Value is read before the cast to
                // int; an empty list sends an empty string as @query.
                foreach (var item in bistPayBills)
                {

                    // Status is written as its integer value, so the numbers behind Status are
                    // what reach the billId and status rows.
                    query += string.Format(@"
INSERT INTO #tmpBill
        (
	        billId,
	        status
        )
VALUES  (
          {0},
          {1} 
        )
",
IsNullValue(item.BillId),
IsNullValue((int)item.Status.Value)
);

                }
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // No parameters besides the batch are sent, so the procedure learns which bills to
                // change only from the #tmpBill rows in the text.
                var cmd = new SqlCommand();
                cmd.CommandText = "BistPayUpdateBillStatus";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@query", query);
              
                SqlDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    if (Convert.ToBoolean(dataReader["hasError"]))
                        throw new Exception(dataReader["ErrorMessage"].ToString());
                   
                    break;
                }
                return;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }


        }

        /// <summary>
        /// Links an invoice to a driver through FactureAssignToDriver and copies the RowRevision
        /// returned by the procedure back onto the invoice.
        /// </summary>
        public void AssignInvoiceToDrive(Facture invoice, int driverId)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                var command = new SqlCommand();
                command.CommandText = "FactureAssignToDriver";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = conn;
                command.Parameters.AddWithValue("@factureId", invoice.Id);
                command.Parameters.AddWithValue("@driverId", driverId);
                // Only an invoice already marked delivered sends false; any other value, including
                // null for a nullable flag, sends true.
                if(invoice.IsDelivered != true)
                {
                    command.Parameters.AddWithValue("@updateDeliveryDate", true);
                }
                else
                {
                    command.Parameters.AddWithValue("@updateDeliveryDate", false);
                }
              
            
                // No hasError check is made here: the first row's RowRevision is cast to byte[]
                // and stored, and an empty result leaves invoice.RowRevision unchanged. A database
                // null in that column would fail the cast and surface through the catch below.
                SqlDataReader dataReader = command.ExecuteReader();
                while (dataReader.Read())
                {
                    invoice.RowRevision = (byte[])dataReader["RowRevision"];
                    break;
                }
                return;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Records payment of an invoice through FacturePayOffFacture: per-line tax and discount
        /// figures go as a batch of INSERTs into #fc, and invoice-level totals go as separate
        /// parameters.
        /// </summary>
        internal void PayOffFacture(Facture entity)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                string query = "";

                // Every container needs a positive Id; this check throws before the connection is
                // opened, so one invalid line stops the whole call without touching the database.
                foreach (var item in entity.FactureContainers)
                {
                    if (item.Id <= 0)
                        throw new Exception("شناسه محصول فاکتور نامعتبر می باشد");

                    // item.Id is formatted directly rather than through IsNullValue, as the check
                    // above has already ensured it is a positive integer. The trailing SQL
                    // comments record each column's type.
                    query += string.Format(@"
INSERT INTO #fc
        (
          FACTURE_CONTAINER_ID,
          ServiceTaxPercent ,
          ServiceTaxPrice ,
          DiscountPercent ,
          DiscountPrice ,
          TaxPercent ,
          TaxPrice ,
          DefaultDiscountPercent ,
          DefaultDiscountPrice ,
          DefaultWareCategoryDiscountPercent ,
          DefaultWareCategoryDiscountPrice
        )
VALUES  (
          {0},
          {1} , -- ServiceTaxPercent - float
          {2} , -- ServiceTaxPrice - int
          {3} , -- DiscountPercent - float
          {4} , -- DiscountPrice - int
          {5} , -- TaxPercent - float
          {6} , -- TaxPrice - int
          {7} , -- DefaultDiscountPercent - int
          {8} , -- DefaultDiscountPrice - int
          {9} , -- DefaultWareCategoryDiscountPercent - int
          {10}  -- DefaultWareCategoryDiscountPrice - int
        )
",
item.Id,
IsNullValue(item.ServiceTaxPercent),
IsNullValue(item.ServiceTaxPrice),
IsNullValue(item.DiscountPercent),
IsNullValue(item.DiscountPrice),
IsNullValue(item.TaxPercent),
IsNullValue(item.TaxPrice),
IsNullValue(item.DefaultDiscountPercent),
IsNullValue(item.DefaultDiscountPrice),
IsNullValue(item.DefaultWareCategoryDiscountPercent),
IsNullValue(item.DefaultWareCategoryDiscountPrice));

                }
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                var cmd = new SqlCommand();
                cmd.CommandText = "FacturePayOffFacture";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = conn;

                // Each optional invoice field is sent as its value when present and as
                // DBNull.Value when not, so the procedure receives every parameter on every call.
                if (entity.IsPaidOff.HasValue)
                    cmd.Parameters.AddWithValue("@IsPaidOff", entity.IsPaidOff);
                else
                    cmd.Parameters.AddWithValue("@IsPaidOff", DBNull.Value);
                if (entity.PayoffDate.HasValue)
                    cmd.Parameters.AddWithValue("@PayoffDate", entity.PayoffDate);
                else
                    cmd.Parameters.AddWithValue("@PayoffDate", DBNull.Value);
                if (entity.PayoffUserId.HasValue)
                    cmd.Parameters.AddWithValue("@PayoffUserId", entity.PayoffUserId);
                else
                    cmd.Parameters.AddWithValue("@PayoffUserId", DBNull.Value);
                if (entity.BankPosId.HasValue)
                    cmd.Parameters.AddWithValue("@BankPosId", entity.BankPosId);
                else
                    cmd.Parameters.AddWithValue("@BankPosId", DBNull.Value);
                if (entity.PaidOffByBankPosPrice.HasValue)
                    cmd.Parameters.AddWithValue("@PaidOffByBankPosPrice", entity.PaidOffByBankPosPrice);
                else
                    cmd.Parameters.AddWithValue("@PaidOffByBankPosPrice", DBNull.Value);
                if (entity.CompanyCardId.HasValue)
                    cmd.Parameters.AddWithValue("@CompanyCardId", entity.CompanyCardId);
                else
                    cmd.Parameters.AddWithValue("@CompanyCardId", DBNull.Value);
                if (entity.PaidOffByCompanyCardPrice.HasValue)
                    cmd.Parameters.AddWithValue("@PaidOffByCompanyCardPrice", entity.PaidOffByCompanyCardPrice);
                else
                    cmd.Parameters.AddWithValue("@PaidOffByCompanyCardPrice", DBNull.Value);
                if (entity.IsDebit.HasValue)
                    cmd.Parameters.AddWithValue("@IsDebit", entity.IsDebit);
                else
                    cmd.Parameters.AddWithValue("@IsDebit", DBNull.Value);
                if (entity.MemberId.HasValue)
                    cmd.Parameters.AddWithValue("@MemberId", entity.MemberId);
                else
                    cmd.Parameters.AddWithValue("@MemberId", DBNull.Value);
                if (entity.DiscountPercent.HasValue)
                    cmd.Parameters.AddWithValue("@DiscountPercent", entity.DiscountPercent);
                else
                    cmd.Parameters.AddWithValue("@DiscountPercent", DBNull.Value);
                if (entity.DiscountPrice.HasValue)
                    cmd.Parameters.AddWithValue("@DiscountPrice", entity.DiscountPrice);
                else
                    cmd.Parameters.AddWithValue("@DiscountPrice", DBNull.Value);
                // DiscountSourceTypeId is sent as its integer value rather than as its own type.
                if (entity.DiscountSourceTypeId.HasValue)
                    cmd.Parameters.AddWithValue("@DiscountSourceTypeId", (int)entity.DiscountSourceTypeId.Value);
                else
                    cmd.Parameters.AddWithValue("@DiscountSourceTypeId", DBNull.Value);
                if (entity.ServiceTaxPercent.HasValue)
                    cmd.Parameters.AddWithValue("@ServiceTaxPercent", entity.ServiceTaxPercent.Value);
                else
                    cmd.Parameters.AddWithValue("@ServiceTaxPercent", DBNull.Value);
                if (entity.ServiceTaxPrice.HasValue)
                    cmd.Parameters.AddWithValue("@ServiceTaxPrice", entity.ServiceTaxPrice.Value);
                else
                    cmd.Parameters.AddWithValue("@ServiceTaxPrice", DBNull.Value);

                if (entity.TaxPrice.HasValue)
                    cmd.Parameters.AddWithValue("@TaxPrice", entity.TaxPrice.Value);
                else
                    cmd.Parameters.AddWithValue("@TaxPrice", DBNull.Value);
                if (entity.RoundedPrice.HasValue)
                    cmd.Parameters.AddWithValue("@RoundedPrice", entity.RoundedPrice.Value);
                else
                    cmd.Parameters.AddWithValue("@RoundedPrice", DBNull.Value);
                if (entity.DeliveryPaymentPrice.HasValue)
                    cmd.Parameters.AddWithValue("@DeliveryPaymentPrice", entity.DeliveryPaymentPrice.Value);
                else
                    cmd.Parameters.AddWithValue("@DeliveryPaymentPrice", DBNull.Value);
                if (entity.DeliveryPaymentDiscountPrice.HasValue)
                    cmd.Parameters.AddWithValue("@DeliveryPaymentDiscountPrice", entity.DeliveryPaymentDiscountPrice.Value);
                else
                    cmd.Parameters.AddWithValue("@DeliveryPaymentDiscountPrice", DBNull.Value);
                if (entity.DeliveryPaymentTaxPrice.HasValue)
                    cmd.Parameters.AddWithValue("@DeliveryPaymentTaxPrice", entity.DeliveryPaymentTaxPrice.Value);
                else
                    cmd.Parameters.AddWithValue("@DeliveryPaymentTaxPrice", DBNull.Value);



                // The container batch goes as @FactureContainers, and @RowRevision carries the
                // byte array the invoice currently holds, such as one stored by
                // AssignInvoiceToDrive.
                cmd.Parameters.AddWithValue("@FactureContainers", query);
                cmd.Parameters.AddWithValue("@RowRevision", entity.RowRevision);
                cmd.Parameters.AddWithValue("@factureId", entity.Id);
                // As in the other procedure calls, only the first row's hasError is checked and an
                // empty result counts as success.
                SqlDataReader dataReader = cmd.ExecuteReader();
                while (dataReader.Read())
                {
                    if (Convert.ToBoolean(dataReader["hasError"]))
                        throw new Exception(dataReader["ErrorMessage"].ToString());

                    break;
                }
                return;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// Returns the FACTURE_TOTAL_PRICE_IN values of a member's invoices with accounting kind 0
        /// dated on or after minDate, one entry per invoice, leaving any summing to the caller.
        /// </summary>
        internal List<int> GetTotalPurchaseOfMember(int memberId, DateTime minDate)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            var totalPrices = new List<int>();
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // This query is parameterised and run directly instead of through a stored
                // procedure; minDate is compared inclusively with >=.
                SqlCommand command = new SqlCommand(@"select FACTURE_TOTAL_PRICE_IN 
	from FACTURE
	where FACTURE_ACCOUNTING_KIND_IN = 0 and
	      MEMBER_ID = @memberId and
		  FACTURE_TIMEDATE_DT >= @minDate",conn);
                command.Parameters.AddWithValue("@memberId", memberId);
                command.Parameters.AddWithValue("@minDate", minDate);

                SqlDataReader dataReader = command.ExecuteReader();
                while (dataReader.Read())
                {
                    // NULL totals are skipped, so rows 1200, NULL and 800 yield the list [1200,
                    // 800]; no matching rows yield an empty list.
                    if (dataReader[0] != DBNull.Value)
                        totalPrices.Add(Convert.ToInt32(dataReader[0]));
                }
                // The reader is closed before returning, and the finally block then closes the
                // connection.
                dataReader.Close();
                return totalPrices;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }



        }

        /// <summary>
        /// Stores a discount-usage request as one row in CustomerClubMessage; writing that row is
        /// the method's only effect.
        /// </summary>
        public void SaveDiscountInfoToProcessLater(ZennenexClubSetDiscountUsedRequest discountInfo)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                // ForeignId is fixed at 0, MessageTypeId at 206 and CreatedOn at the database
                // server's clock through GETDATE(), so the client's clock plays no part.
                SqlCommand command = new SqlCommand(@"    INSERT INTO CustomerClubMessage
	(
		ForeignId,
		MessageTypeId,
		CreatedOn,
		ExtraInformation
	)
	values(
	    0,
		206,
		GETDATE(),
		@information
		)
", conn);
                // Five request fields are joined with the -**- separator in a fixed order:
                // InvoiceId 15, TotalPrice 50000, Phone P, DiscountCode ABC and UsedCredit 0 give
                // 15-**-50000-**-P-**-ABC-**-0. string.Format writes a null field as an empty
                // piece between separators.
                command.Parameters.AddWithValue("@information", string.Format("{0}-**-{1}-**-{2}-**-{3}-**-{4}", discountInfo.InvoiceId,
                    discountInfo.TotalPrice,
                    discountInfo.Phone,
                    discountInfo.DiscountCode,
                    discountInfo.UsedCredit));
                
                // ExecuteNonQuery is used because nothing is read back; the inserted row's
                // identity, if the table has one, is not returned.
                command.ExecuteNonQuery();
                 
                return;
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
            finally
            {
                conn.Close();
            }


        }
    }
}
