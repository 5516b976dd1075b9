/*
 * Reads and writes sales invoices ("facture" rows), table state, kitchen-monitor notifications and
 * card or reservation totals through stored procedures, plus one inline query for the invoice on a
 * table. Nearly every method opens its own SqlConnection from CurrentSettings.ConnectionString,
 * runs one command, reads at most the first row or a scalar, and closes the connection in finally,
 * so no connection or transaction spans two calls. Facture.RowRevision is the shared state: the
 * guest, waiter, delete and print-count methods overwrite it with the version the procedure
 * returns, and CheckFactureConcurrency sends it back to compare. A caller should refresh the
 * Facture through those writes before checking concurrency again. Most methods rewrap failures
 * into a plain Exception carrying only the message.
 */
using Zennenex.Infrastructure;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.SettingController.Business.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public partial class SalesContext : BaseDbContext
    {
        #region Service Account Sync

        /// <summary>
        /// Runs FactureContainerGetFacture and maps only the first returned row onto a new Facture;
        /// with no rows the caller gets a default Facture whose Id is 0, not null.
        /// </summary>
        public Facture GetFactureFromFactureContainer(int factureContainerId)
        {
            var result = new Facture();
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand()
                {
                    CommandText = "FactureContainerGetFacture",
                    CommandType = System.Data.CommandType.StoredProcedure,
                };
                cmd.Parameters.AddWithValue("@factureContainerId", factureContainerId);
                cmd.Connection = con;
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Each column is read by position, so the procedure's column order (id,
                    // service kind, output id, deleted, paid off, debit) must match these indexes;
                    // a DBNull id or output id becomes 0.
                    result.Id = dr[0] == DBNull.Value ? 0 : Convert.ToInt32(dr[0]);
                    // A DBNull service kind falls back to the enum value with number 0, and any
                    // integer is cast without checking it is a defined ServiceType member.
                    result.ServiceKind = (ServiceType)(dr[1] == DBNull.Value ? 0 : Convert.ToInt32(dr[1]));
                    result.FactureOutputId = dr[2] == DBNull.Value ? 0 : Convert.ToInt32(dr[2]);
                    // Flags read as DBNull become false, so a missing value is treated the same as
                    // an explicit false.
                    result.IsDeleted = (dr[3] != DBNull.Value && Convert.ToBoolean(dr[3]));
                    result.IsPaidOff = (dr[4] != DBNull.Value && Convert.ToBoolean(dr[4]));
                    result.IsDebit = (dr[5] != DBNull.Value && Convert.ToBoolean(dr[5]));
                    // Only the first row is used; any further rows the procedure returns are
                    // ignored.
                    break;
                }
                return result;
            }
            catch (Exception ex)
            {

                // The rethrown Exception keeps the original message but not its type, so callers
                // cannot catch SqlException specifically.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Closing in finally releases the connection on both the return path and the
                // exception path.
                con.Close();
            }
        }

        /// <summary>
        /// Same mapping as GetFactureFromFactureContainer but keyed by a container description id
        /// and using FactureContainerDescriptionGetFacture; the two must stay in step if the column
        /// layout changes.
        /// </summary>
        public Facture GetFactureFromFactureContainerDescription(int factureContainerDescription)
        {
            var result = new Facture();
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand()
                {
                    CommandText = "FactureContainerDescriptionGetFacture",
                    CommandType = System.Data.CommandType.StoredProcedure,
                };
                // The parameter is named @factureContainerDescriptionId even though the C#
                // argument carries no Id suffix; the procedure binds by this name.
                cmd.Parameters.AddWithValue("@factureContainerDescriptionId", factureContainerDescription);
                cmd.Connection = con;
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    result.Id = dr[0] == DBNull.Value ? 0 : Convert.ToInt32(dr[0]);
                    result.ServiceKind = (ServiceType)(dr[1] == DBNull.Value ? 0 : Convert.ToInt32(dr[1]));
                    result.FactureOutputId = dr[2] == DBNull.Value ? 0 : Convert.ToInt32(dr[2]);
                    result.IsDeleted = (dr[3] != DBNull.Value && Convert.ToBoolean(dr[3]));
                    result.IsPaidOff = (dr[4] != DBNull.Value && Convert.ToBoolean(dr[4]));
                    result.IsDebit = (dr[5] != DBNull.Value && Convert.ToBoolean(dr[5]));
                    break;
                }
                return result;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        #endregion

        #region مشاهده پیغام های گزارش در فاکتور

        /// <summary>
        /// Fetches edit count and the names of the users, bank, company, debit and credit card
        /// linked to an invoice for display, taking only the first row.
        /// </summary>
        public InvoiceViewPageReportInfo GetTotalInvoiceEditCountAndEditUser(int factureId)
        {
            var result = new InvoiceViewPageReportInfo();
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand()
                {
                    CommandText = "FactureViewPageReportInfo",
                    CommandType = System.Data.CommandType.StoredProcedure,
                };
                cmd.Parameters.AddWithValue("@factureId", factureId);
                cmd.Connection = con;
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The count has no DBNull guard, so the procedure is expected to return a
                    // non-null integer in the first column.
                    result.TotalEditCount = Convert.ToInt32(dr[0]);
                    // ToString on a DBNull value yields an empty string, so any missing name
                    // arrives as "" rather than null.
                    result.EditUserName = dr[1].ToString();
                    result.DeleteUserName = dr[2].ToString();
                    result.PaidOffUserName = dr[3].ToString();
                    result.BankName = dr[4].ToString();
                    result.CompanyName = dr[5].ToString();
                    result.DebitName = dr[6].ToString();
                    result.CreditCardName = dr[7].ToString();
                    break;
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }

        }

        #endregion

        #region KitchenMonitorData

        /// <summary>
        /// Notifies the kitchen monitor that an invoice was inserted; the insert, update and delete
        /// variants differ only in the procedure they call.
        /// </summary>
        public void SaveKitchenMonitorData(int factureId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("KITCHEN_MONITOR_FACTURE_INSERTED", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@FACTURE_ID", factureId);
            // The connection is opened before the try block, so an open failure propagates as the
            // original SqlException without the rewrap or the finally close.
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        public void UpdateKitchenMonitorData(int factureId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("KITCHEN_MONITOR_FACTURE_UPDATED", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@FACTURE_ID", factureId);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Tells the kitchen monitor an invoice was removed; like its siblings it returns nothing
        /// and reports failure only by throwing.
        /// </summary>
        public void DeleteKitchenMonitorData(int factureId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("KITCHEN_MONITOR_FACTURE_DELETED", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@FACTURE_ID", factureId);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        #endregion

        #region Card Refference

        /// <summary>
        /// Returns a single integer total from GET_TOTAL_CARD_CREDIT_PayOff; the dates are always
        /// sent, and hasDateLimit tells the procedure whether to apply them.
        /// </summary>
        public int GetTotalCreditCardPayOff(bool hasDateLimit, DateTime fromDate, DateTime toDate)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("GET_TOTAL_CARD_CREDIT_PayOff", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@hasDateLimit", hasDateLimit);
            cmd.Parameters.AddWithValue("@fromDate", fromDate);
            cmd.Parameters.AddWithValue("@toDate", toDate);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                // The scalar is turned into text first so DBNull becomes "" and falls through to
                // 0; for example a result of 1500 gives "1500" and returns 1500, while a DBNull
                // total returns 0.
                string scalar = cmd.ExecuteScalar().ToString();
                if (!string.IsNullOrEmpty(scalar))
                    return Convert.ToInt32(scalar);
                return 0;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Sums reservation cash for one user between two dates using the same
        /// scalar-to-text-to-int path as the card totals, so a DBNull sum gives 0.
        /// </summary>
        public int GetTotalReservationCashPrice(DateTime fromDate, DateTime toDate, int userId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("GET_TOTAL_RESERVATION_CASH_PRICE", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@userId", userId);
            cmd.Parameters.AddWithValue("@fromDate", fromDate);
            cmd.Parameters.AddWithValue("@toDate", toDate);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                string scalar = cmd.ExecuteScalar().ToString();
                if (!string.IsNullOrEmpty(scalar))
                    return Convert.ToInt32(scalar);
                return 0;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Each has*Limit flag switches one filter in GET_TOTAL_CARD_CREDIT on or off; the matching
        /// values are sent regardless, so callers pass placeholders when a flag is false.
        /// </summary>
        public int GetTotalCardCredit(bool hasUserLimit, bool hasMemberLimit, bool hasDateLimit,
            bool hasFactureIdLimit, int userId, int memberId, int fromFactureId, int toFactureId,
            DateTime fromDate, DateTime toDate, int? memberTypeId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("GET_TOTAL_CARD_CREDIT", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@hasUserLimit", hasUserLimit);
            cmd.Parameters.AddWithValue("@hasMemberLimit", hasMemberLimit);
            cmd.Parameters.AddWithValue("@hasDateLimit", hasDateLimit);
            cmd.Parameters.AddWithValue("@hasFactureIdLimit", hasFactureIdLimit);
            cmd.Parameters.AddWithValue("@userId", userId);
            cmd.Parameters.AddWithValue("@memberId", memberId);
            cmd.Parameters.AddWithValue("@fromFactureId", fromFactureId);
            cmd.Parameters.AddWithValue("@toFactureId", toFactureId);
            cmd.Parameters.AddWithValue("@fromDate", fromDate);
            cmd.Parameters.AddWithValue("@toDate", toDate);
            // A null member type is sent as DBNull explicitly, because AddWithValue with a C# null
            // would leave the parameter without a value.
            if (memberTypeId == null)
                cmd.Parameters.AddWithValue("@MemberTypeId", DBNull.Value);
            else
                cmd.Parameters.AddWithValue("@MemberTypeId", memberTypeId);

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                string scalar = cmd.ExecuteScalar().ToString();
                if (!string.IsNullOrEmpty(scalar))
                    return Convert.ToInt32(scalar);
                return 0;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        #endregion

        #region

        /// <summary>
        /// Returns true when FactureIsLastNotPaidOff yields a positive number for the user; for
        /// example "2" gives true, "0" gives false and DBNull gives "" and therefore false.
        /// </summary>
        public bool IsLastInvoiceNotPaidOff(int userId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("FactureIsLastNotPaidOff", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@userId", userId);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                string scalar = cmd.ExecuteScalar().ToString();
                if (!string.IsNullOrEmpty(scalar))
                    return Convert.ToInt32(scalar) > 0;
                return false;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }



        #endregion

        #region حذف اعتبارات استفاده شده در محاسبات جدید به همراه ویرایش فاکتور
        /// <summary>
        /// Runs the procedure that restores discount card credit tied to an invoice; it takes the
        /// invoice id and returns nothing.
        /// </summary>
        public void RemoveDiscountCardUsage(int invoiceId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("UPDATE_DISCOUNT_CARD_CREDIT_AFTER_DELETE_FACTURE", con);

            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@FACTURE_ID", invoiceId);
            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {

                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
        #endregion

        #region خدمات اینترنتی

        /// <summary>
        /// Updates the guest count of an invoice and copies the new RowRevision the procedure
        /// returns onto the same Facture instance, so later concurrency checks match.
        /// </summary>
        public void FactureUpdateGuest(Facture facture, int GuestCount)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("FACTURE_UPDATE_GUEST", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@FACTURE_ID", facture.Id);
            // A guest count of 0 is sent as 1, so an invoice is never stored with zero guests; for
            // example 0 becomes 1 and 4 stays 4, while negative values pass through unchanged.
            if (GuestCount != 0)
            {
                cmd.Parameters.AddWithValue("@GuestCount", GuestCount);
            }
            else
            {
                cmd.Parameters.AddWithValue("@GuestCount", 1);
            }

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                // The procedure is read as a result set rather than executed as a non-query
                // because it returns the row's new version.
                var rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // The RowRevision column is read by name and cast to byte[]; if no row comes
                    // back the Facture keeps its old revision.
                    facture.RowRevision = (byte[])rd["RowRevision"];
                    break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Sets the waiter of an invoice through UPDATE_WAITER and, like FactureUpdateGuest,
        /// refreshes facture.RowRevision from the first returned row.
        /// </summary>
        public void FactureUpdateGarcon(Facture facture, int GarconId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("UPDATE_WAITER", con);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddWithValue("@FACTURE_ID", facture.Id);
            cmd.Parameters.AddWithValue("@WAITER_ID", GarconId);

            if (con.State != System.Data.ConnectionState.Open)
                con.Open();
            try
            {
                var rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    facture.RowRevision = (byte[])rd["RowRevision"];
                    break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        #endregion

        /// <summary>
        /// Moves an invoice to another output (table) and returns the outputs whose state changed,
        /// as Driver objects holding the output id and its new state, for the caller to redraw.
        /// </summary>
        public List<Driver> ChangeTableOfFacture(int factureID, int factureOutputId, bool updateFacture, bool isFactureDeletedOrPaid, bool returnOrderIntoTable = true)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand
            {
                CommandType = CommandType.StoredProcedure,
                CommandText = "FactureOutPutChangeOutputStateOnEditFacture",
                Connection = con
            };
            cmd.Parameters.AddWithValue("@FactureId", factureID);
            cmd.Parameters.AddWithValue("@NewFactureOutputId", factureOutputId);
            // The optional returnOrderIntoTable argument defaults to true and is passed as
            // @PlaceOrderIntoTable.
            cmd.Parameters.AddWithValue("@PlaceOrderIntoTable", returnOrderIntoTable);
            cmd.Parameters.AddWithValue("@UpdateFacture", updateFacture);
            cmd.Parameters.AddWithValue("@IsFactureDeletedOrPaid", isFactureDeletedOrPaid);

            // Open is called without a state check and there is no try/finally here, so an
            // exception from the reader or the loop leaves the connection to be reclaimed by the
            // pool.
            con.Open();
            var dr = cmd.ExecuteReader();

            var result = new List<Driver>();
            while (dr.Read())
            {
                // A row carrying output id -1 is the procedure's signal that the move was refused;
                // the method throws at once with a fixed message and discards any Driver rows
                // already collected.
                if (Convert.ToInt32(dr["FACTURE_OUTPUT_ID"]) == -1)
                {
                    throw new Exception("امکان ثبت فاکتور بر روی میز پر وجود ندارد، لطفا دکمه تازه سازی را از گوشه بالا سمت چپ فشار دهید");
                }
                else
                {
                    // Every other row becomes one Driver, so the returned list can hold several
                    // outputs, for example both the old and the new table.
                    result.Add(
                        new Driver
                        {
                            Id = Convert.ToInt32(dr["FACTURE_OUTPUT_ID"]),
                            FactureOutputState = Convert.ToInt32(dr["factureoutputstate"])
                        });
                }
            }
            // The connection is closed only on the normal path; a thrown exception skips this
            // line.
            con.Close();
            return result;
        }

        /// <summary>
        /// Finds the invoice currently open on a given output and maps it onto a Facture, returning
        /// null when nothing is open.
        /// </summary>
        public Facture GetInvoiceOnTable(int factureOutputId)
        {
            // Output ids 1 and 10000 short-circuit to an empty Facture without touching the
            // database; callers see Id 0 rather than null for these two.
            if (factureOutputId == 1 || factureOutputId == 10000)
                return new Facture();

            // The subquery takes the open TableServiceHistory entry (ExitTime IS NULL) with the
            // lowest TableServiceHistoryId for the output, so when several are open the oldest one
            // wins; money columns are cast to float to match FactureInfo.
            string queryString = @"
                            SELECT
		                            F.FACTURE_OUTPUT_ID TableId,
                                    FO.FACTURE_OUTPUT_NAME_VC TableName,
                                    F.FACTURE_ID FactureId,
                                    F.FACTURE_TIMEDATE_DT [Date],
                                    CAST(F.FACTURE_WARE_TOTAL_PRICE_IN AS float) WaresTotalPrice,
                                    CAST(F.FACTURE_DESCRIPTIION_TOTAL_PRICE_IN AS float) DescriptionsTotalPrice,
                                    F.FACTURE_SERVICE_TAX_IN ServiceTaxPercent,
                                    CAST(F.FACTURE_SERVICE_TAX_PRICE_IN AS float) ServiceTaxPrice,
                                    F.FACTURE_DAMPING_IN DiscountPercent,
                                    CAST(F.FACTURE_DAMPING_PRICE_IN AS float) DiscountPrice,
                                    F.FACTURE_TAX_IN TaxPercent,
                                    CAST(F.FACTURE_TAX_PRICE_IN AS float) TaxPrice,
                                    CAST(F.FACTURE_PRICE_ROUND_AMOUNT_IN AS float) RoundedPrice,
                                    CAST(F.FACTURE_TOTAL_PRICE_IN AS float) TotalPrice,
                                    '' GarconName,
                                    F.USERS_ID UserId,
                                    '' UserName,
                                    F.FACTURE_ORDER_PRINT_NO_IN OrderPrintCount,
                                    F.FACTURE_Total_PRINT_NO_IN FacturePrintCount
                            FROM
		                            FACTURE F
		                            JOIN
		                            FACTURE_OUTPUT FO ON F.FACTURE_OUTPUT_ID = FO.FACTURE_OUTPUT_ID
                            WHERE
		                            FACTURE_ID = (
                                                SELECT top 1 FactureId
	                                                              FROM TableServiceHistory
	                                                                    WHERE
			                                                                    FactureOutputId = @factureOutputId AND ExitTime IS NULL
										                                        order by TableServiceHistoryId )";

            // Database.SqlQuery maps result columns to FactureInfo by their aliases, so renaming
            // an alias in the query breaks the mapping silently for that property.
            var factureInfo = Database.SqlQuery<FactureInfo>(queryString, new SqlParameter("@factureOutputId", factureOutputId)).FirstOrDefault();

            // No open history row, or a history row whose invoice has no matching FACTURE_OUTPUT,
            // yields null here.
            if (factureInfo == null)
            {
                return null;
            }

            // Float prices are cast back to int, which truncates toward zero; for example 1234.7
            // becomes 1234. FactureNumber is filled with the invoice id.
            return new Facture
            {
                FactureOutputId = factureInfo.TableId,
                FactureNumber = factureInfo.FactureId,
                Id = factureInfo.FactureId,
                Date = factureInfo.Date,
                WaresTotalPrice = (int)factureInfo.WaresTotalPrice,
                DescriptionsTotalPrice = (int?)factureInfo.DescriptionsTotalPrice,
                ServiceTaxPercent = factureInfo.ServiceTaxPercent,
                ServiceTaxPrice = (int?)factureInfo.ServiceTaxPrice,
                DiscountPercent = factureInfo.DiscountPercent,
                DiscountPrice = (int?)factureInfo.DiscountPrice,
                TaxPrice = (int?)factureInfo.TaxPrice,
                RoundedPrice = (int?)factureInfo.RoundedPrice,
                TotalPrice = (int)factureInfo.TotalPrice,
                UserId = factureInfo.UserId,
                OrderPrintCount = factureInfo.OrderPrintCount,
                FacturePrintCount = factureInfo.FacturePrintCount
            };
        }

        /// <summary>
        /// Deletes an invoice through FactureDelete as the given user; the procedure reports its
        /// own errors in the result row instead of raising them.
        /// </summary>
        public void DeleteInvoice(Facture facture, int userId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand
                {
                    CommandText = "FactureDelete",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };
                cmd.Parameters.AddWithValue("@factureId", facture.Id);
                cmd.Parameters.AddWithValue("@userId", userId);
                // The first row carries hasError, ErrorLine and ErrorMessage when the procedure
                // failed, or the new RowRevision when it succeeded.
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A true hasError turns into an Exception whose text holds the procedure's
                    // line number and message, for example "Line number : 42" followed by the
                    // error message.
                    if (Convert.ToBoolean(dr["hasError"]))
                    {
                        throw new Exception("Error in edit facture :" + Environment.NewLine +
                            "Line number : " + Convert.ToInt32(dr["ErrorLine"]).ToString() + Environment.NewLine +
                            "Message : " + dr["ErrorMessage"].ToString());
                    }
                    // On success the deleted invoice's new RowRevision is written back, keeping
                    // the Facture usable for a later concurrency check.
                    facture.RowRevision = (byte[])dr["RowRevision"];
                    break;
                }

            }
            catch (Exception)
            {
                // Unlike the other methods this rethrows the original exception unchanged, so its
                // type and stack trace reach the caller.
                throw;
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns the id of the user who last edited the invoice; there is no catch, so errors
        /// propagate as the original exception.
        /// </summary>
        public int GetFactureLastEditorUserId(int factureId)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand
                {
                    CommandText = "GetFactureLastEditorUserId",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };
                cmd.Parameters.AddWithValue("@factureId", factureId);
                object userId = cmd.ExecuteScalar();
                // DBNull maps to 0, and so does an empty result, because ExecuteScalar then
                // returns null and Convert.ToInt32 of a null object is 0.
                return userId == DBNull.Value ? 0 : Convert.ToInt32(userId);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Asks FactureCheckConcurrency whether the stored version of the invoice still equals
        /// facture.RowRevision, returning that answer.
        /// </summary>
        public bool CheckFactureConcurrency(Facture facture)
        {
            // An unsaved invoice (Id 0) reports false without a round trip.
            if (facture.Id == 0)
                return false;

            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand
                {
                    CommandText = "FactureCheckConcurrency",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };

                cmd.Parameters.AddWithValue("@factureId", facture.Id);
                cmd.Parameters.AddWithValue("@factureVersion", facture.RowRevision);
                var dr = cmd.ExecuteReader();
                // With no row returned the answer stays true, so a missing result is treated as
                // "versions equal".
                bool isEqual = true;
                while (dr.Read())
                {
                    // Only the first column of the first row is read and converted to bool.
                    isEqual = Convert.ToBoolean(dr[0]);
                    break;
                }
                return isEqual;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Sends the invoice's current print count and total print count to the procedure and takes
        /// the first column of the first returned row as the new RowRevision.
        /// </summary>
        public void FactureIncreaseFacturePrintCount(Facture facture)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand
                {
                    CommandText = "FactureIncreaseFacturePrintCount",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };
                cmd.Parameters.AddWithValue("@factureId", facture.Id);
                // The counts sent are the values already on the Facture; the procedure decides how
                // they are applied.
                cmd.Parameters.AddWithValue("@FacturePrintCount", facture.FacturePrintCount);
                cmd.Parameters.AddWithValue("@TotalPrint", facture.TotalPrint);
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    facture.RowRevision = (byte[])dr[0];
                    break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Sends the current order print count for the invoice and, like the facture print variant,
        /// replaces RowRevision from the first column of the first row.
        /// </summary>
        public void FactureIncreaseOrderPrintCount(Facture facture)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();

                var cmd = new SqlCommand
                {
                    CommandText = "FactureIncreaseOrderPrintCount",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };
                cmd.Parameters.AddWithValue("@factureId", facture.Id);
                cmd.Parameters.AddWithValue("@OrderPrintCount", facture.OrderPrintCount);
                var dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    facture.RowRevision = (byte[])dr[0];
                    break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Runs FactureOutPutAutomaticFixTablesStatus with no parameters and no result; what it
        /// corrects is decided entirely inside the procedure.
        /// </summary>
        public void AutomaticFixTablesStatus()
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();
                var cmd = new SqlCommand
                {
                    CommandText = "FactureOutPutAutomaticFixTablesStatus",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Runs TransactionsPreventDeadLockErrorAddFacture with no parameters; it returns nothing,
        /// so its effect is visible only in the database.
        /// </summary>
        public void ForceTransactionsWaitAddFacture()
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();
                var cmd = new SqlCommand
                {
                    CommandText = "TransactionsPreventDeadLockErrorAddFacture",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Returns the reservation count from ReservationGetTotalCount.
        /// </summary>
        public int GetTotalReservation()
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != System.Data.ConnectionState.Open)
                    con.Open();
                var cmd = new SqlCommand()
                {
                    CommandText = "ReservationGetTotalCount",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = con
                };
                var result = cmd.ExecuteScalar();
                // DBNull gives 0, and an empty result also gives 0 since Convert.ToInt32 of a null
                // object returns 0.
                return result == DBNull.Value ? 0 : Convert.ToInt32(result);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

    }
}
