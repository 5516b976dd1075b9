/*
 * Saves a new invoice with its line items through the FactureCreateNew stored procedure, and marks
 * a list of invoices through the UpdateInvoiceAfterIntegratedPrint procedure. Line items are not
 * sent as rows. Each method builds one text of INSERT statements aimed at the temporary tables #fc
 * and #fcd and passes it as a single string parameter. That text only inserts, so those tables
 * must already exist wherever it runs. Header fields go as separate parameters, and null members
 * become DBNull.Value. Each call opens its own connection from CurrentSettings.ConnectionString
 * and closes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public partial class SalesContext : BaseDbContext
    {
        #region Facture

        /// <summary>
        /// Builds the line-item SQL text first, then opens the connection, sends every header field
        /// plus that text to FactureCreateNew, and copies the id, date, invoice number and row
        /// revision from the first result row back into the same entity. A failure at any step
        /// after CheckForFinishedWare ends up as a plain Exception carrying the original message.
        /// </summary>
        public void CreateNewInvoice(Facture entity)
        {
            // This runs before the connection object is created, so anything it raises leaves no
            // connection behind and skips the rest of the method.
            CheckForFinishedWare(entity);
            var conn = new SqlConnection(CurrentSettings.ConnectionString);

            // A null FactureContainers or FactureContainerDescriptions collection fails inside
            // this try. It is rethrown through the catch, and the finally closes a connection that
            // was never opened.
            try
            {
                // Grows by one INSERT per container and one per description. With no containers it
                // stays empty, and the procedure receives an empty string.
                var factureContainers = "";
                // A per-call key that links each container row to its description rows. The first
                // container and all of its descriptions get FACTURE_CONTAINER_ID 1, the second
                // container and its descriptions get 2, and so on. It is not a database identity;
                // FACTURE_ID is written as a literal 0 in every row.
                int identity = 1;
                foreach (var fc in entity.FactureContainers)
                {
                    // Placeholders {0} to {21} match the 22 arguments in order: the identity
                    // first, then 21 member values. Each value is put into the SQL text exactly as
                    // IsNullValue or IsNullValueChar returns it, so their output must read as a
                    // valid SQL literal. DESCRIPTION_ID is a literal NULL because per-line
                    // descriptions go to #fcd instead. Adding or removing a column means changing
                    // the column list, the VALUES list and the arguments together.
                    factureContainers += string.Format(
                        "\r\nINSERT INTO #fc\r\n        (\r\n          FACTURE_CONTAINER_ID,\r\n          FACTURE_ID ,\r\n          FACTURE_CONTAINER_ROW ,\r\n          WARE_ID ,\r\n          MENU_ID ,\r\n          FACTURE_CONTAINER_WARE_QUANTITY_VC ,\r\n          FACTURE_CONTAINER_WARE_PRICE_IN ,\r\n          DESCRIPTION_ID ,\r\n          FACTURE_CONTAINER_DESCRIPTION_PRICE_IN ,\r\n          FACTURE_CONTAINER_DESCRIPTION_VC ,\r\n          BranchId ,\r\n          BranchEntityId ,\r\n          FACTURE_CONTAINER_USE_PRICE2_BL ,\r\n          ServiceTaxPercent ,\r\n          ServiceTaxPrice ,\r\n          DiscountPercent ,\r\n          DiscountPrice ,\r\n          TaxPercent ,\r\n          TaxPrice ,\r\n          DiscountSourceTypeId ,\r\n          DefaultDiscountPercent ,\r\n          DefaultDiscountPrice ,\r\n          DefaultWareCategoryDiscountPercent ,\r\n          DefaultWareCategoryDiscountPrice\r\n        )\r\nVALUES  (\r\n          {0},\r\n          0 , -- FACTURE_ID - int\r\n          {1} , -- FACTURE_CONTAINER_ROW - int\r\n          {2} , -- WARE_ID - int\r\n          {3} , -- MENU_ID - int\r\n          {4} , -- FACTURE_CONTAINER_WARE_QUANTITY_VC - float\r\n          {5} , -- FACTURE_CONTAINER_WARE_PRICE_IN - int\r\n          NULL , -- DESCRIPTION_ID - int\r\n          {6} , -- FACTURE_CONTAINER_DESCRIPTION_PRICE_IN - int\r\n          {7} , -- FACTURE_CONTAINER_DESCRIPTION_VC - nvarchar(500)\r\n          {8} , -- BranchId - int\r\n          {9} , -- BranchEntityId - int\r\n          {10} , -- FACTURE_CONTAINER_USE_PRICE2_BL - bit\r\n          {11} , -- ServiceTaxPercent - float\r\n          {12} , -- ServiceTaxPrice - int\r\n          {13} , -- DiscountPercent - float\r\n          {14} , -- DiscountPrice - int\r\n          {15} , -- TaxPercent - float\r\n          {16} , -- TaxPrice - int\r\n          {17} , -- DiscountSourceTypeId - int\r\n          {18} , -- DefaultDiscountPercent - int\r\n          {19} , -- DefaultDiscountPrice - int\r\n          {20} , -- DefaultWareCategoryDiscountPercent - int\r\n          {21}  -- DefaultWareCategoryDiscountPrice - int\r\n        )\r\n",
                        identity,
                        IsNullValue(fc.RowNumber),
                        IsNullValue(fc.WareId),
                        IsNullValue(fc.MenuId),
                        IsNullValue(fc.Quantity),
                        IsNullValue(fc.UnitPrice),
                        IsNullValue(fc.DescriptionPrice),
                        IsNullValueChar(fc.Descriptions),
                        IsNullValue(fc.BranchId),
                        IsNullValue(fc.BranchEntityId),
                        IsNullValue(fc.UsePrice2),
                        IsNullValue(fc.ServiceTaxPercent),
                        IsNullValue(fc.ServiceTaxPrice),
                        IsNullValue(fc.DiscountPercent),
                        IsNullValue(fc.DiscountPrice),
                        IsNullValue(fc.TaxPercent),
                        IsNullValue(fc.TaxPrice),
                        IsNullValue(fc.DiscountSourceTypeId),
                        IsNullValue(fc.DefaultDiscountPercent),
                        IsNullValue(fc.DefaultDiscountPrice),
                        IsNullValue(fc.DefaultWareCategoryDiscountPercent),
                        IsNullValue(fc.DefaultWareCategoryDiscountPrice)
                        );

                    // Every description of this container is written with the current identity,
                    // before the increment below. This is how #fcd rows point at their #fc row.
                    foreach (var description in fc.FactureContainerDescriptions)
                    {
                        // Five placeholders map to the identity and four description values, each
                        // formatted through IsNullValue just like the container columns.
                        factureContainers += string.Format(
                            "\r\n INSERT INTO #fcd\r\n         ( FACTURE_CONTAINER_ID ,\r\n           DESCRIPTION_ID ,\r\n           DESCRIPTION_PRICE_IN ,\r\n           BranchId ,\r\n           BranchEntityId\r\n         )\r\n VALUES  ( {0} , -- FACTURE_CONTAINER_ID - int\r\n           {1} , -- DESCRIPTION_ID - int\r\n           {2} , -- DESCRIPTION_PRICE_IN - int\r\n           {3} , -- BranchId - int\r\n           {4}  -- BranchEntityId - int\r\n         )\r\n",
                            identity,
                            IsNullValue(description.DescriptionId),
                            IsNullValue(description.UnitPrice),
                            IsNullValue(description.BranchId),
                            IsNullValue(description.BranchEntityId)
                            );
                    }

                    // Incremented only after the descriptions are written. Moving it above the
                    // inner loop would attach descriptions to the next container.
                    identity++;
                }
                // The connection was created a few lines above and is still closed, so this check
                // always opens it here.
                if (conn.State != ConnectionState.Open)
                    conn.Open();
                var cmd = new SqlCommand();
                // The command name is resolved as a stored procedure because of the CommandType
                // set on the next line.
                cmd.CommandText = "FactureCreateNew";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = conn;

                // Every nullable header member follows the same pattern: its value if set,
                // otherwise DBNull.Value. A parameter whose Value is plain null counts as not
                // supplied, and the procedure would then complain about a missing argument.
                if (entity.UserId != null)
                    cmd.Parameters.AddWithValue("@USERS_ID", entity.UserId);
                else
                    cmd.Parameters.AddWithValue("@USERS_ID", DBNull.Value);
                if (entity.MemberId != null)
                    cmd.Parameters.AddWithValue("@MEMBER_ID", entity.MemberId);
                else
                    cmd.Parameters.AddWithValue("@MEMBER_ID", DBNull.Value);
                if (entity.DiscountPercent != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DAMPING_IN", entity.DiscountPercent);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DAMPING_IN", DBNull.Value);
                // Parameter names do not follow member names. Here IsDeleted is the value sent as
                // @FACTURE_ACCOUNTING_KIND_IN.
                if (entity.IsDeleted != null)
                    cmd.Parameters.AddWithValue("@FACTURE_ACCOUNTING_KIND_IN", entity.IsDeleted);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_ACCOUNTING_KIND_IN", DBNull.Value);
                if (entity.ServiceKind != null)
                    cmd.Parameters.AddWithValue("@FACTURE_SERVICE_KIND_IN", entity.ServiceKind);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_SERVICE_KIND_IN", DBNull.Value);
                if (entity.DeleteDate != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DEL_TIMEDATE_DT", entity.DeleteDate);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DEL_TIMEDATE_DT", DBNull.Value);
                // Both null and an empty string are sent as DBNull.Value, so an empty address is
                // stored as NULL. The separate null test is already covered by IsNullOrEmpty.
                if ((entity.Address != null) && (!string.IsNullOrEmpty(entity.Address)))
                    cmd.Parameters.AddWithValue("@FACTURE_ADDRESS_VC", entity.Address);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_ADDRESS_VC", DBNull.Value);
                if ((entity.Descriptions != null) && (!string.IsNullOrEmpty(entity.Descriptions)))
                    cmd.Parameters.AddWithValue("@FACTURE_DESCRIPTION_VC", entity.Descriptions);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DESCRIPTION_VC", DBNull.Value);
                if ((entity.MiscellaneousMemberName != null) &&
                    (!string.IsNullOrEmpty(entity.MiscellaneousMemberName)))
                    cmd.Parameters.AddWithValue("@MiscellaneousMemberName", entity.MiscellaneousMemberName);
                else
                    cmd.Parameters.AddWithValue("@MiscellaneousMemberName", DBNull.Value);
                if (entity.IsPaidOff != null)
                    cmd.Parameters.AddWithValue("@FACTURE_PAYOFF_BL", entity.IsPaidOff);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_PAYOFF_BL", DBNull.Value);
                if (entity.ExtraPaymentPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_EXTRA_PAYMENT_IN", entity.ExtraPaymentPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_EXTRA_PAYMENT_IN", DBNull.Value);
                if (entity.DeliveryPaymentPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DELIVERY_PAYMENT_IN", entity.DeliveryPaymentPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DELIVERY_PAYMENT_IN", DBNull.Value);
                if (entity.ServiceTaxPercent != null)
                    cmd.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_IN", entity.ServiceTaxPercent);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_IN", DBNull.Value);
                if (entity.FactureOutputId != null)
                    cmd.Parameters.AddWithValue("@FACTURE_OUTPUT_ID", entity.FactureOutputId);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_OUTPUT_ID", DBNull.Value);
                if (entity.FacturePrintCount != null)
                    cmd.Parameters.AddWithValue("@FACTURE_LAST_PRINT_NO_IN", entity.FacturePrintCount);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_LAST_PRINT_NO_IN", DBNull.Value);
                if (entity.PayoffDate != null)
                    cmd.Parameters.AddWithValue("@FACTURE_PAYOFF_DATETIME_DT", entity.PayoffDate);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_PAYOFF_DATETIME_DT", DBNull.Value);
                if (entity.IsDelivered != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DELIVERED_BL", entity.IsDelivered);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DELIVERED_BL", DBNull.Value);
                if (entity.DeliverDate != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DELIVERED_DATETIME_DT", entity.DeliverDate);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DELIVERED_DATETIME_DT", DBNull.Value);
                if (entity.OrderPrintCount != null)
                    cmd.Parameters.AddWithValue("@FACTURE_ORDER_PRINT_NO_IN", entity.OrderPrintCount);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_ORDER_PRINT_NO_IN", DBNull.Value);
                if (entity.IsDebit != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DEBIT_BL", entity.IsDebit);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DEBIT_BL", DBNull.Value);
                if (entity.FinancialYearId != null)
                    cmd.Parameters.AddWithValue("@FINANCIAL_YEAR_ID", entity.FinancialYearId);
                else
                    cmd.Parameters.AddWithValue("@FINANCIAL_YEAR_ID", DBNull.Value);
                // DriverSharePrice and GarconId, on the next pair of lines, fill the two
                // FACTURE_OUTPUT columns.
                if (entity.DriverSharePrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_OUTPUT_PRICE_IN", entity.DriverSharePrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_OUTPUT_PRICE_IN", DBNull.Value);
                if (entity.GarconId != null)
                    cmd.Parameters.AddWithValue("@FACTURE_OUTPUT_DELIVEREDBY_ID", entity.GarconId);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_OUTPUT_DELIVEREDBY_ID", DBNull.Value);
                // This parameter is always 0 whatever the entity holds. The tax amount itself
                // travels in @FACTURE_TAX_PRICE_IN further down.
                cmd.Parameters.AddWithValue("@FACTURE_TAX_IN", 0);
                if (entity.IsSavedForAccounting != null)
                    cmd.Parameters.AddWithValue("@FACTURE_ACCOUNTING_SAVED_BL", entity.IsSavedForAccounting);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_ACCOUNTING_SAVED_BL", DBNull.Value);
                if (entity.IsReserved != null)
                    cmd.Parameters.AddWithValue("@FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL", entity.IsReserved);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL", DBNull.Value);
                if (entity.ReservationId != null)
                    cmd.Parameters.AddWithValue("@RESERVATION_ID", entity.ReservationId);
                else
                    cmd.Parameters.AddWithValue("@RESERVATION_ID", DBNull.Value);
                if (entity.EarnestMoneyPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_EARNEST_MONEY_IN", entity.EarnestMoneyPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_EARNEST_MONEY_IN", DBNull.Value);
                if (entity.DiscountPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DAMPING_PRICE_IN", entity.DiscountPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DAMPING_PRICE_IN", DBNull.Value);
                if (entity.ReadySmsNumber != null)
                    cmd.Parameters.AddWithValue("@FACTURE_READY_SMS_NUMBER", entity.ReadySmsNumber);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_READY_SMS_NUMBER", DBNull.Value);
                if (entity.PaidOffByCompanyCardPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_COMPANY_CARD_PRICE_IN",
                        entity.PaidOffByCompanyCardPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_COMPANY_CARD_PRICE_IN", DBNull.Value);
                if (entity.PaidOffByBankPosPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_BANK_POS_PRICE_IN", entity.PaidOffByBankPosPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_BANK_POS_PRICE_IN", DBNull.Value);
                if (entity.BankPosId != null)
                    cmd.Parameters.AddWithValue("@BANK_POS_ID", entity.BankPosId);
                else
                    cmd.Parameters.AddWithValue("@BANK_POS_ID", DBNull.Value);
                if (entity.CompanyCardId != null)
                    cmd.Parameters.AddWithValue("@COMPANY_CARD_ID", entity.CompanyCardId);
                else
                    cmd.Parameters.AddWithValue("@COMPANY_CARD_ID", DBNull.Value);
                if (entity.WaresTotalPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_WARE_TOTAL_PRICE_IN", entity.WaresTotalPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_WARE_TOTAL_PRICE_IN", DBNull.Value);
                if (entity.DescriptionsTotalPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_DESCRIPTIION_TOTAL_PRICE_IN",
                        entity.DescriptionsTotalPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_DESCRIPTIION_TOTAL_PRICE_IN", DBNull.Value);
                if (entity.ServiceTaxPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_PRICE_IN", entity.ServiceTaxPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_PRICE_IN", DBNull.Value);
                if (entity.TaxPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_TAX_PRICE_IN", entity.TaxPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_TAX_PRICE_IN", DBNull.Value);
                if (entity.RoundedPrice != null)
                    cmd.Parameters.AddWithValue("@FACTURE_PRICE_ROUND_AMOUNT_IN", entity.RoundedPrice);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_PRICE_ROUND_AMOUNT_IN", DBNull.Value);
                if (entity.HasDiscountGroup != null)
                    cmd.Parameters.AddWithValue("@FACTURE_HAS_DISCOUNT_GROUP_BL", entity.HasDiscountGroup);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_HAS_DISCOUNT_GROUP_BL", DBNull.Value);
                if (entity.SourceTypeId != null)
                    cmd.Parameters.AddWithValue("@SOURCE_TYPE_ID", entity.SourceTypeId);
                else
                    cmd.Parameters.AddWithValue("@SOURCE_TYPE_ID", DBNull.Value);
                if (entity.ServerId != null)
                    cmd.Parameters.AddWithValue("@SERVER_ID", entity.ServerId);
                else
                    cmd.Parameters.AddWithValue("@SERVER_ID", DBNull.Value);
                if (entity.PayoffUserId != null)
                    cmd.Parameters.AddWithValue("@FACTURE_PAYOFF_USER_ID", entity.PayoffUserId);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_PAYOFF_USER_ID", DBNull.Value);
                if (entity.BranchId != null)
                    cmd.Parameters.AddWithValue("@BranchId", entity.BranchId);
                else
                    cmd.Parameters.AddWithValue("@BranchId", DBNull.Value);
                if (entity.BranchEntityId != null)
                    cmd.Parameters.AddWithValue("@BranchEntityId", entity.BranchEntityId);
                else
                    cmd.Parameters.AddWithValue("@BranchEntityId", DBNull.Value);
                if (entity.DeliveryPaymentDiscountPrice != null)
                    cmd.Parameters.AddWithValue("@DeliveryPaymentDiscountPrice",
                        entity.DeliveryPaymentDiscountPrice);
                else
                    cmd.Parameters.AddWithValue("@DeliveryPaymentDiscountPrice", DBNull.Value);
                if (entity.DeliveryPaymentTaxPrice != null)
                    cmd.Parameters.AddWithValue("@DeliveryPaymentTaxPrice", entity.DeliveryPaymentTaxPrice);
                else
                    cmd.Parameters.AddWithValue("@DeliveryPaymentTaxPrice", DBNull.Value);
                if (entity.WareDefaultDiscountTotalPrice != null)
                    cmd.Parameters.AddWithValue("@WareDefaultDiscountTotalPrice",
                        entity.WareDefaultDiscountTotalPrice);
                else
                    cmd.Parameters.AddWithValue("@WareDefaultDiscountTotalPrice", DBNull.Value);
                // The cast sends the value as a plain int, so the parameter type is inferred as
                // int rather than from the member's own type.
                if (entity.DiscountSourceTypeId != null)
                    cmd.Parameters.AddWithValue("@DiscountSourceTypeId", (int) entity.DiscountSourceTypeId);
                else
                    cmd.Parameters.AddWithValue("@DiscountSourceTypeId", DBNull.Value);
                if (entity.TotalPrint != null)
                    cmd.Parameters.AddWithValue("@FACTURE_Total_PRINT_NO_IN", entity.TotalPrint);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_Total_PRINT_NO_IN", DBNull.Value);
                // Same rule as the address: a null or empty kitchen note becomes NULL.
                if ((entity.KitchenDescription != null) && (!string.IsNullOrEmpty(entity.KitchenDescription)))
                    cmd.Parameters.AddWithValue("@FACTURE_KitchenDescription_VC", entity.KitchenDescription);
                else
                    cmd.Parameters.AddWithValue("@FACTURE_KitchenDescription_VC", DBNull.Value);
                if (entity.DebitAmount != null)
                    cmd.Parameters.AddWithValue("@DebitAmount", entity.DebitAmount);
                else
                    cmd.Parameters.AddWithValue("@DebitAmount", DBNull.Value);
                if (entity.DeliverTime != null)
                    cmd.Parameters.AddWithValue("@DeliverTime", entity.DeliverTime);
                else
                    cmd.Parameters.AddWithValue("@DeliverTime", DBNull.Value);
                if (entity.DeleteUserId != null)
                    cmd.Parameters.AddWithValue("@DeleteUserId", entity.DeleteUserId);
                else
                    cmd.Parameters.AddWithValue("@DeleteUserId", DBNull.Value);
                if (entity.IsSynced != null)
                    cmd.Parameters.AddWithValue("@IsSynced", entity.IsSynced);
                else
                    cmd.Parameters.AddWithValue("@IsSynced", DBNull.Value);
                if (entity.Tip != null)
                    cmd.Parameters.AddWithValue("@Tip", entity.Tip);
                else
                    cmd.Parameters.AddWithValue("@Tip", DBNull.Value);
                if (entity.PagerID != null)
                    cmd.Parameters.AddWithValue("@Pager_ID", entity.PagerID);
                else
                    cmd.Parameters.AddWithValue("@Pager_ID", DBNull.Value);
                if (entity.MemberAddressId != null)
                    cmd.Parameters.AddWithValue("@MemberAddressId", entity.MemberAddressId);
                else
                    cmd.Parameters.AddWithValue("@MemberAddressId", DBNull.Value);
                if (entity.MemberPhoneId != null)
                    cmd.Parameters.AddWithValue("@MemberPhoneId", entity.MemberPhoneId);
                else
                    cmd.Parameters.AddWithValue("@MemberPhoneId", DBNull.Value);
                if (entity.DiscountMasterId != null)
                    cmd.Parameters.AddWithValue("@DiscountMasterId", entity.DiscountMasterId);
                else
                    cmd.Parameters.AddWithValue("@DiscountMasterId", DBNull.Value);
                // A missing or zero guest count is replaced by 1. For example, GuestCount 0 or
                // null sends 1, while 4 sends 4. Negative values are not adjusted.
                if ((entity.GuestCount != null) && (entity.GuestCount != 0))
                    cmd.Parameters.AddWithValue("@GuestCount", entity.GuestCount);
                else
                    cmd.Parameters.AddWithValue("@GuestCount", 1);

                // ارسال جدول موقت
                cmd.Parameters.AddWithValue("@FactureContainers", factureContainers);
                // The procedure's first result set is expected to return id, date, invoice number
                // and row revision, in that column order.
                var rdr = cmd.ExecuteReader();
                // Only the first row is used, because of the break. If no row comes back, Id,
                // Date, FactureNumber and RowRevision keep whatever values they had before the
                // call.
                while (rdr.Read())
                {
                    // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so the procedure
                    // must return non-null values in these columns.
                    entity.Id = Convert.ToInt32(rdr[0]);
                    entity.Date = Convert.ToDateTime(rdr[1]);
                    entity.FactureNumber = Convert.ToInt32(rdr[2]);
                    // A direct cast that requires a binary column. A NULL here raises
                    // InvalidCastException, which the catch below rethrows.
                    entity.RowRevision = (byte[]) rdr[3];
                    break;
                }
            }
            catch (Exception exp)
            {
                // Only the message text survives. Callers get a plain Exception, so they cannot
                // tell a SqlException apart by its type, and the inner exception is not attached.
                throw new Exception(exp.Message);
            }
            finally
            {
                // Runs on success and on failure. Calling Close on a connection that never opened
                // does not throw.
                conn.Close();
            }
        }

        /// <summary>
        /// Sends the given invoice ids to the UpdateInvoiceAfterIntegratedPrint procedure as one
        /// text of single-column INSERT statements, then runs it without reading any result.
        /// </summary>
        public void UpdateInvoiceAfterIntegratedPrint(List<int> factureIds)
        {
            // A new connection for this call only. It is opened below and closed in the finally.
            var conn = new SqlConnection(CurrentSettings.ConnectionString);
            var cmd = new SqlCommand("UpdateInvoiceAfterIntegratedPrint", conn);
            // Without this line the procedure name would be treated as ad hoc SQL text.
            cmd.CommandType = CommandType.StoredProcedure;

            //جدول موقت
            var idList = "";
            // One INSERT per id, in list order. Duplicate ids produce duplicate statements, and an
            // empty list leaves idList empty. For example, ids 5 and 9 give two statements
            // inserting 5 and then 9. This #fc has a single id column, unlike the #fc filled by
            // CreateNewInvoice.
            foreach (int id in factureIds)
            {
                idList += string.Format("\r\n INSERT INTO #fc\r\n         ( id\r\n         )\r\n VALUES  ( {0}\r\n         )\r\n",
                    id);
            }
            // The whole batch goes as one string value, the same way the invoice lines are sent in
            // CreateNewInvoice.
            cmd.Parameters.AddWithValue("@FACTUREIds", idList);

            // Opening happens outside the try, so a connection failure propagates as the original
            // exception and is not wrapped by the catch below.
            if (conn.State != ConnectionState.Open)
                conn.Open();
            try
            {
                // The procedure's effect is not checked here. The method returns normally unless
                // the call throws.
                cmd.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                // As in CreateNewInvoice, only the message of the original exception is kept.
                throw new Exception(exp.Message);
            }
            finally
            {
                // Closes the connection after success or after the wrapped failure.
                conn.Close();
            }

        }

        #endregion
    }
}
