/*
 * Saves an edited sales invoice and runs a few small lookups against SQL Server through stored
 * procedures. EditInvoice first turns the invoice's line items and their per-line descriptions
 * into one text batch of INSERT statements, using the IsNullValue and IsNullValueChar helpers to
 * render each value as a SQL literal. It then opens a connection and sends the batch, together
 * with one parameter per invoice header field, to the FactureEdit procedure. From the first result
 * row it copies the print counters and row revision back onto the entity. The remaining methods
 * each call a single procedure and map its rows to a list or a count, opening and closing their
 * own connection per call.
 */
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Sales.EntityModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Zennenex.POS.SettingController.Business.Services;
namespace Zennenex.POS.Sales.Data.SqlServer
{
    public partial class SalesContext : BaseDbContext
    {
        public void EditInvoice(Facture entity, int userId)
        {
            // The connection is created outside the try so the finally block can close it on every
            // path, even when building the batch fails before it is opened.
            SqlConnection con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                // Collects every INSERT statement for the line items and their descriptions as one
                // string; it is passed to the procedure as @FactureContainers. If the invoice has
                // no containers, the procedure receives an empty string.
                var factureContainers = "";
                // A 1-based running index stands in for FACTURE_CONTAINER_ID. It is the only link
                // between a #fc row and its #fcd description rows inside the batch. For example,
                // two containers where the first has two descriptions give #fc ids 1 and 2 and two
                // #fcd rows with FACTURE_CONTAINER_ID 1.
                int i = 1;
                foreach (var factureContainer in entity.FactureContainers)
                {
                    // The values are formatted straight into the SQL text, so each argument must
                    // already be a finished literal such as NULL, 1, 2.5 or N'text'. FACTURE_ID is
                    // written as 0 and DESCRIPTION_ID as NULL regardless of the entity.
                    // Placeholder {0} is the running index i, not any id held by the container.
                    factureContainers += String.Format(@"
INSERT INTO #fc
        (
          FACTURE_CONTAINER_ID,
          FACTURE_ID ,
          FACTURE_CONTAINER_ROW ,
          WARE_ID ,
          MENU_ID ,
          FACTURE_CONTAINER_WARE_QUANTITY_VC ,
          FACTURE_CONTAINER_WARE_PRICE_IN ,
          DESCRIPTION_ID ,
          FACTURE_CONTAINER_DESCRIPTION_PRICE_IN ,
          FACTURE_CONTAINER_DESCRIPTION_VC ,
          BranchId ,
          BranchEntityId ,
          FACTURE_CONTAINER_USE_PRICE2_BL ,
          ServiceTaxPercent ,
          ServiceTaxPrice ,
          DiscountPercent ,
          DiscountPrice ,
          TaxPercent ,
          TaxPrice ,
          DiscountSourceTypeId ,
          DefaultDiscountPercent ,
          DefaultDiscountPrice ,
          DefaultWareCategoryDiscountPercent ,
          DefaultWareCategoryDiscountPrice
        )
VALUES  (
          {0},
          0 , -- FACTURE_ID - int
          {1} , -- FACTURE_CONTAINER_ROW - int
          {2} , -- WARE_ID - int
          {3} , -- MENU_ID - int
          {4} , -- FACTURE_CONTAINER_WARE_QUANTITY_VC - float
          {5} , -- FACTURE_CONTAINER_WARE_PRICE_IN - int
          NULL , -- DESCRIPTION_ID - int
          {6} , -- FACTURE_CONTAINER_DESCRIPTION_PRICE_IN - int
          {7} , -- FACTURE_CONTAINER_DESCRIPTION_VC - nvarchar(500)
          {8} , -- BranchId - int
          {9} , -- BranchEntityId - int
          {10} , -- FACTURE_CONTAINER_USE_PRICE2_BL - bit
          {11} , -- ServiceTaxPercent - float
          {12} , -- ServiceTaxPrice - int
          {13} , -- DiscountPercent - float
          {14} , -- DiscountPrice - int
          {15} , -- TaxPercent - float
          {16} , -- TaxPrice - int
          {17} , -- DiscountSourceTypeId - int
          {18} , -- DefaultDiscountPercent - int
          {19} , -- DefaultDiscountPrice - int
          {20} , -- DefaultWareCategoryDiscountPercent - int
          {21}  -- DefaultWareCategoryDiscountPrice - int
        )
", i,
                    IsNullValue(factureContainer.RowNumber),
                    IsNullValue(factureContainer.WareId),
                    IsNullValue(factureContainer.MenuId),
                    IsNullValue(factureContainer.Quantity),
                    IsNullValue(factureContainer.UnitPrice),
                    IsNullValue(factureContainer.DescriptionPrice),
                    IsNullValueChar(factureContainer.Descriptions),
                    IsNullValue(factureContainer.BranchId),
                    IsNullValue(factureContainer.BranchEntityId),
                    IsNullValue(factureContainer.UsePrice2),
                    IsNullValue(factureContainer.ServiceTaxPercent),
                    IsNullValue(factureContainer.ServiceTaxPrice),
                    IsNullValue(factureContainer.DiscountPercent),
                    IsNullValue(factureContainer.DiscountPrice),
                    IsNullValue(factureContainer.TaxPercent),
                    IsNullValue(factureContainer.TaxPrice),
                    IsNullValue(factureContainer.DiscountSourceTypeId),
                    IsNullValue(factureContainer.DefaultDiscountPercent),
                    IsNullValue(factureContainer.DefaultDiscountPrice),
                    IsNullValue(factureContainer.DefaultWareCategoryDiscountPercent),
                    IsNullValue(factureContainer.DefaultWareCategoryDiscountPrice)
);
                    // Each description row reuses the current i as its FACTURE_CONTAINER_ID, so it
                    // must be emitted before i is incremented.
                    foreach (var desc in factureContainer.FactureContainerDescriptions)
                    {
                        factureContainers += String.Format(@"
 INSERT INTO #fcd
         ( FACTURE_CONTAINER_ID ,
           DESCRIPTION_ID ,
           DESCRIPTION_PRICE_IN ,
           BranchId ,
           BranchEntityId
         )
 VALUES  ( {0} , -- FACTURE_CONTAINER_ID - int
           {1} , -- DESCRIPTION_ID - int
           {2} , -- DESCRIPTION_PRICE_IN - int
           {3} , -- BranchId - int
           {4}  -- BranchEntityId - int
         )
", i,
               IsNullValue(desc.DescriptionId),
               IsNullValue(desc.UnitPrice),
               IsNullValue(desc.BranchId),
               IsNullValue(desc.BranchEntityId)
   );
                    }

                    // Advances the index only after the container's descriptions are written,
                    // keeping every #fcd row tied to the #fc row just inserted above it.
                    i++;
                }


                // A newly constructed SqlConnection is closed, so this always opens it here, after
                // all string building has finished.
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                SqlCommand command = new SqlCommand();


                // FactureEdit is called as a stored procedure, so every parameter name below must
                // match the procedure's declared parameters.
                command.CommandText = "FactureEdit";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = con;
                // The invoice id is sent as is, without a null check, unlike most fields that
                // follow.
                command.Parameters.AddWithValue("@FactureId", entity.Id);

                // The same pattern repeats for each header field: when the value is null,
                // DBNull.Value is sent instead, so the parameter is still supplied and reaches the
                // procedure as SQL NULL.
                if (entity.UserId != null)
                {
                    command.Parameters.AddWithValue("@USERS_ID", entity.UserId);
                }
                else
                {
                    command.Parameters.AddWithValue("@USERS_ID", DBNull.Value);
                }

                if (entity.MemberId != null)
                {
                    command.Parameters.AddWithValue("@MEMBER_ID", entity.MemberId);
                }
                else
                {
                    command.Parameters.AddWithValue("@MEMBER_ID", DBNull.Value);
                }

                if (entity.DiscountPercent != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DAMPING_IN", entity.DiscountPercent);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DAMPING_IN", DBNull.Value);
                }

                // The entity's IsDeleted value is what fills @FACTURE_ACCOUNTING_KIND_IN.
                if (entity.IsDeleted != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_ACCOUNTING_KIND_IN", entity.IsDeleted);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_ACCOUNTING_KIND_IN", DBNull.Value);
                }

                if (entity.ServiceKind != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_SERVICE_KIND_IN", entity.ServiceKind);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_SERVICE_KIND_IN", DBNull.Value);
                }

                if (entity.DeleteDate != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DEL_TIMEDATE_DT", entity.DeleteDate);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DEL_TIMEDATE_DT", DBNull.Value);
                }

                // For text fields, an empty string is treated like null and sent as DBNull.Value,
                // so an empty address reaches the procedure as NULL rather than ''.
                if (entity.Address != null && entity.Address != "")
                {
                    command.Parameters.AddWithValue("@FACTURE_ADDRESS_VC", entity.Address);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_ADDRESS_VC", DBNull.Value);
                }

                if (entity.Descriptions != null && entity.Descriptions != "")
                {
                    command.Parameters.AddWithValue("@FACTURE_DESCRIPTION_VC", entity.Descriptions);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DESCRIPTION_VC", DBNull.Value);
                }

                if (entity.MiscellaneousMemberName != null && entity.MiscellaneousMemberName != "")
                {
                    command.Parameters.AddWithValue("@MiscellaneousMemberName", entity.MiscellaneousMemberName);
                }
                else
                {
                    command.Parameters.AddWithValue("@MiscellaneousMemberName", DBNull.Value);
                }

                if (entity.IsPaidOff != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_PAYOFF_BL", entity.IsPaidOff);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_PAYOFF_BL", DBNull.Value);
                }

                if (entity.ExtraPaymentPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_EXTRA_PAYMENT_IN", entity.ExtraPaymentPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_EXTRA_PAYMENT_IN", DBNull.Value);
                }

                if (entity.DeliveryPaymentPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DELIVERY_PAYMENT_IN", entity.DeliveryPaymentPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DELIVERY_PAYMENT_IN", DBNull.Value);
                }

                if (entity.ServiceTaxPercent != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_IN", entity.ServiceTaxPercent);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_IN", DBNull.Value);
                }

                if (entity.FactureOutputId != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_OUTPUT_ID", entity.FactureOutputId);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_OUTPUT_ID", DBNull.Value);
                }

                if (entity.FacturePrintCount != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_LAST_PRINT_NO_IN", entity.FacturePrintCount);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_LAST_PRINT_NO_IN", DBNull.Value);
                }

                if (entity.PayoffDate != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_PAYOFF_DATETIME_DT", entity.PayoffDate);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_PAYOFF_DATETIME_DT", DBNull.Value);
                }


                if (entity.IsDelivered != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DELIVERED_BL", entity.IsDelivered);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DELIVERED_BL", DBNull.Value);
                }

                if (entity.DeliverDate != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DELIVERED_DATETIME_DT", entity.DeliverDate);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DELIVERED_DATETIME_DT", DBNull.Value);
                }


                if (entity.OrderPrintCount != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_ORDER_PRINT_NO_IN", entity.OrderPrintCount);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_ORDER_PRINT_NO_IN", DBNull.Value);
                }

                if (entity.IsDebit != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DEBIT_BL", entity.IsDebit);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DEBIT_BL", DBNull.Value);
                }




                if (entity.FinancialYearId != null)
                {
                    command.Parameters.AddWithValue("@FINANCIAL_YEAR_ID", entity.FinancialYearId);
                }
                else
                {
                    command.Parameters.AddWithValue("@FINANCIAL_YEAR_ID", DBNull.Value);
                }

                if (entity.DriverSharePrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_OUTPUT_PRICE_IN", entity.DriverSharePrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_OUTPUT_PRICE_IN", DBNull.Value);
                }

                // The GarconId value is what fills @FACTURE_OUTPUT_DELIVEREDBY_ID.
                if (entity.GarconId != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_OUTPUT_DELIVEREDBY_ID", entity.GarconId);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_OUTPUT_DELIVEREDBY_ID", DBNull.Value);
                }

                // @FACTURE_TAX_IN is always sent as 0, whatever the entity holds; the tax amount
                // travels separately in @FACTURE_TAX_PRICE_IN.
                command.Parameters.AddWithValue("@FACTURE_TAX_IN", 0);

                if (entity.IsSavedForAccounting != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_ACCOUNTING_SAVED_BL", entity.IsSavedForAccounting);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_ACCOUNTING_SAVED_BL", DBNull.Value);
                }

                if (entity.IsReserved != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL", entity.IsReserved);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL", DBNull.Value);
                }

                if (entity.ReservationId != null)
                {
                    command.Parameters.AddWithValue("@RESERVATION_ID", entity.ReservationId);
                }
                else
                {
                    command.Parameters.AddWithValue("@RESERVATION_ID", DBNull.Value);
                }


                if (entity.EarnestMoneyPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_EARNEST_MONEY_IN", entity.EarnestMoneyPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_EARNEST_MONEY_IN", DBNull.Value);
                }

                if (entity.DiscountPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DAMPING_PRICE_IN", entity.DiscountPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DAMPING_PRICE_IN", DBNull.Value);
                }

                if (entity.ReadySmsNumber != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_READY_SMS_NUMBER", entity.ReadySmsNumber);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_READY_SMS_NUMBER", DBNull.Value);
                }


                if (entity.PaidOffByCompanyCardPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_COMPANY_CARD_PRICE_IN", entity.PaidOffByCompanyCardPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_COMPANY_CARD_PRICE_IN", DBNull.Value);
                }

                if (entity.PaidOffByBankPosPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_BANK_POS_PRICE_IN", entity.PaidOffByBankPosPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_BANK_POS_PRICE_IN", DBNull.Value);
                }

                if (entity.BankPosId != null)
                {
                    command.Parameters.AddWithValue("@BANK_POS_ID", entity.BankPosId);
                }
                else
                {
                    command.Parameters.AddWithValue("@BANK_POS_ID", DBNull.Value);
                }

                if (entity.CompanyCardId != null)
                {
                    command.Parameters.AddWithValue("@COMPANY_CARD_ID", entity.CompanyCardId);
                }
                else
                {
                    command.Parameters.AddWithValue("@COMPANY_CARD_ID", DBNull.Value);
                }

                if (entity.WaresTotalPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_WARE_TOTAL_PRICE_IN", entity.WaresTotalPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_WARE_TOTAL_PRICE_IN", DBNull.Value);
                }

                if (entity.DescriptionsTotalPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_DESCRIPTIION_TOTAL_PRICE_IN", entity.DescriptionsTotalPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_DESCRIPTIION_TOTAL_PRICE_IN", DBNull.Value);
                }

                if (entity.ServiceTaxPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_PRICE_IN", entity.ServiceTaxPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_SERVICE_TAX_PRICE_IN", DBNull.Value);
                }

                if (entity.TaxPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_TAX_PRICE_IN", entity.TaxPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_TAX_PRICE_IN", DBNull.Value);
                }

                if (entity.RoundedPrice != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_PRICE_ROUND_AMOUNT_IN", entity.RoundedPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_PRICE_ROUND_AMOUNT_IN", DBNull.Value);
                }

                if (entity.HasDiscountGroup != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_HAS_DISCOUNT_GROUP_BL", entity.HasDiscountGroup);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_HAS_DISCOUNT_GROUP_BL", DBNull.Value);
                }

                if (entity.SourceTypeId != null)
                {
                    command.Parameters.AddWithValue("@SOURCE_TYPE_ID", entity.SourceTypeId);
                }
                else
                {
                    command.Parameters.AddWithValue("@SOURCE_TYPE_ID", DBNull.Value);
                }


                if (entity.ServerId != null)
                {
                    command.Parameters.AddWithValue("@SERVER_ID", entity.ServerId);
                }
                else
                {
                    command.Parameters.AddWithValue("@SERVER_ID", DBNull.Value);
                }

                if (entity.PayoffUserId != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_PAYOFF_USER_ID", entity.PayoffUserId);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_PAYOFF_USER_ID", DBNull.Value);
                }

                if (entity.BranchId != null)
                {
                    command.Parameters.AddWithValue("@BranchId", entity.BranchId);
                }
                else
                {
                    command.Parameters.AddWithValue("@BranchId", DBNull.Value);
                }

                if (entity.BranchEntityId != null)
                {
                    command.Parameters.AddWithValue("@BranchEntityId", entity.BranchEntityId);
                }
                else
                {
                    command.Parameters.AddWithValue("@BranchEntityId", DBNull.Value);
                }

                if (entity.DeliveryPaymentDiscountPrice != null)
                {
                    command.Parameters.AddWithValue("@DeliveryPaymentDiscountPrice", entity.DeliveryPaymentDiscountPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@DeliveryPaymentDiscountPrice", DBNull.Value);
                }

                if (entity.DeliveryPaymentTaxPrice != null)
                {
                    command.Parameters.AddWithValue("@DeliveryPaymentTaxPrice", entity.DeliveryPaymentTaxPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@DeliveryPaymentTaxPrice", DBNull.Value);
                }

                if (entity.WareDefaultDiscountTotalPrice != null)
                {
                    command.Parameters.AddWithValue("@WareDefaultDiscountTotalPrice", entity.WareDefaultDiscountTotalPrice);
                }
                else
                {
                    command.Parameters.AddWithValue("@WareDefaultDiscountTotalPrice", DBNull.Value);
                }
                // The value is cast to int so the parameter carries its numeric value. The
                // per-line DiscountSourceTypeId in the batch goes through IsNullValue instead.
                if (entity.DiscountSourceTypeId != null)
                {
                    command.Parameters.AddWithValue("@DiscountSourceTypeId", (int)entity.DiscountSourceTypeId);
                }
                else
                {
                    command.Parameters.AddWithValue("@DiscountSourceTypeId", DBNull.Value);
                }

                if (entity.TotalPrint != null)
                {
                    command.Parameters.AddWithValue("@FACTURE_Total_PRINT_NO_IN", entity.TotalPrint);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_Total_PRINT_NO_IN", DBNull.Value);
                }

                if (entity.KitchenDescription != null && entity.KitchenDescription != "")
                {
                    command.Parameters.AddWithValue("@FACTURE_KitchenDescription_VC", entity.KitchenDescription);
                }
                else
                {
                    command.Parameters.AddWithValue("@FACTURE_KitchenDescription_VC", DBNull.Value);
                }

                if (entity.DebitAmount != null)
                {
                    command.Parameters.AddWithValue("@DebitAmount", entity.DebitAmount);
                }
                else
                {
                    command.Parameters.AddWithValue("@DebitAmount", DBNull.Value);
                }

                if (entity.DeliverTime != null)
                {
                    command.Parameters.AddWithValue("@DeliverTime", entity.DeliverTime);
                }
                else
                {
                    command.Parameters.AddWithValue("@DeliverTime", DBNull.Value);
                }

                if (entity.DeleteUserId != null)
                {
                    command.Parameters.AddWithValue("@DeleteUserId", entity.DeleteUserId);
                }
                else
                {
                    command.Parameters.AddWithValue("@DeleteUserId", DBNull.Value);
                }

                if (entity.IsSynced != null)
                {
                    command.Parameters.AddWithValue("@IsSynced", entity.IsSynced);
                }
                else
                {
                    command.Parameters.AddWithValue("@IsSynced", DBNull.Value);
                }

                if (entity.Tip != null)
                {
                    command.Parameters.AddWithValue("@Tip", entity.Tip);
                }
                else
                {
                    command.Parameters.AddWithValue("@Tip", DBNull.Value);
                }

                if (entity.PagerID != null)
                {
                    command.Parameters.AddWithValue("@Pager_ID", entity.PagerID);
                }
                else
                {
                    command.Parameters.AddWithValue("@Pager_ID", DBNull.Value);
                }

                if (entity.MemberAddressId != null)
                {
                    command.Parameters.AddWithValue("@MemberAddressId", entity.MemberAddressId);
                }
                else
                {
                    command.Parameters.AddWithValue("@MemberAddressId", DBNull.Value);
                }

                if (entity.MemberPhoneId != null)
                {
                    command.Parameters.AddWithValue("@MemberPhoneId", entity.MemberPhoneId);
                }
                else
                {
                    command.Parameters.AddWithValue("@MemberPhoneId", DBNull.Value);
                }

                if (entity.DiscountMasterId != null)
                {
                    command.Parameters.AddWithValue("@DiscountMasterId", entity.DiscountMasterId);
                }
                else
                {
                    command.Parameters.AddWithValue("@DiscountMasterId", DBNull.Value);
                }

                // The whole INSERT batch built above is passed as a single text parameter.
                command.Parameters.AddWithValue("@FactureContainers", factureContainers);
                // A missing or zero guest count is sent as 1. For example, GuestCount null or 0
                // sends 1, and GuestCount 4 sends 4.
                if (entity.GuestCount != null && entity.GuestCount != 0)
                {
                    command.Parameters.AddWithValue("@GuestCount", entity.GuestCount);
                }
                else
                {
                    command.Parameters.AddWithValue("@GuestCount", 1);
                }

                // RowRevision is sent back to the procedure exactly as the entity holds it; the
                // new value read below replaces it on the entity for the next edit.
                command.Parameters.AddWithValue("@RowRevision", entity.RowRevision);
                command.Parameters.AddWithValue("@EditedUserId", userId);
                // Only the first result row is consumed, because the loop breaks after it. If the
                // procedure returns no rows, the entity is left unchanged and no error is raised.
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // A truthy hasError column turns the procedure's ErrorMessage text into an
                    // exception. The outer catch then rewraps it, so the caller sees the
                    // procedure's message unchanged.
                    if (Convert.ToBoolean(reader["hasError"]))
                    {
                        throw new Exception(reader["ErrorMessage"].ToString());
                    }

                    // Both print counters and the row revision are read from the same row that
                    // passed the error check, so a failing edit never overwrites them.
                    entity.TotalPrint = Convert.ToInt32(reader["FACTURE_Total_PRINT_NO_IN"]);
                    entity.FacturePrintCount = Convert.ToInt32(reader["FACTURE_LAST_PRINT_NO_IN"]);
                    entity.RowRevision = (byte[])reader["RowRevision"];
                    break;
                }
            }
            catch (Exception ex)
            {
                // Rewraps any failure as a new Exception holding only the message text; the
                // original exception type is not passed on to the caller.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on success and on every failure path, so the connection opened for this
                // call is closed before the exception reaches the caller.
                con.Close();
            }
        }

        /// <summary>
        /// Renders a value as an N-prefixed Unicode string literal with embedded single quotes
        /// doubled. For example, it's becomes N'it''s'. Null, DBNull or a value whose text is empty
        /// becomes the bare word NULL.
        /// </summary>
        private object IsNullValueChar(object obj)
        {
            // The empty-text test also catches DBNull, whose ToString is empty, before the
            // explicit DBNull comparison is reached.
            if (obj == null || String.IsNullOrEmpty(obj.ToString()) || obj == DBNull.Value)
            {
                return "NULL";
            }
            else
            {
                return "N'" + obj.ToString().Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Turns a value into the text of a SQL literal for the INSERT batch. Null, DBNull and
        /// anything whose text is empty give NULL. Otherwise the branch is chosen by the runtime
        /// type name, and a boxed nullable value arrives as its underlying type, so a bool? holding
        /// true takes the bool branch.
        /// </summary>
        private object IsNullValue(object obj)
        {
            if (obj == null || String.IsNullOrEmpty(obj.ToString())
                || obj == DBNull.Value)
            {
                return "NULL";
            }
            // Types are matched by their simple Name, so any type whose name equals Boolean,
            // DateTime or String would take that branch.
            if (obj.GetType().Name == typeof(bool).Name)
            {
                // Booleans become 1 or 0, which SQL Server accepts for bit columns.
                if (Convert.ToBoolean(obj) == true)
                    return "1";
                else
                    return "0";
            }
            else if (obj.GetType().Name == typeof(DateTime).Name)
            {
                var value = Convert.ToDateTime(obj);
                // Builds year-month-day hour:minute:second with two-digit parts inside single
                // quotes. Fractional seconds are dropped, so two times within the same second
                // produce identical text.
                return "'" + value.Year + "-" + value.Month.ToString("00") + "-" + value.Day.ToString("00") + " " + value.Hour.ToString("00") + ":" + value.Minute.ToString("00") + ":" + value.Second.ToString("00") + "'";
            }
            else if (obj.GetType().Name == typeof(String).Name)
            {
                // Strings get the same N'...' form and quote doubling as IsNullValueChar.
                return "N'" + Convert.ToString(obj, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
            else
            {
                // All other types, such as int, double or decimal, are written with invariant
                // culture, so 2.5 stays 2.5 even where the current culture would write 2,5.
                return Convert.ToString(obj, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads every row from ReservationCeremonyTypeGetAll. Column 0 is taken as the integer id
        /// and column 1 as the name, so the procedure's column order matters. Returns an empty list
        /// when the procedure yields no rows.
        /// </summary>
        public List<ReservationCermonyType> GetReservationCermonyTypes()
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            var models = new List<ReservationCermonyType>();
            try
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                SqlCommand command =
                    new SqlCommand { CommandText = "ReservationCeremonyTypeGetAll", CommandType = CommandType.StoredProcedure, Connection = con };
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // A NULL name is mapped to an empty string so callers never see a null Name. A
                    // NULL id would make Convert.ToInt32 return 0.
                    models.Add(new ReservationCermonyType { Id = Convert.ToInt32(reader[0]), Name = reader[1] == DBNull.Value ? "" : reader[1].ToString() });
                }
                // The reader is closed before returning; the connection itself is closed in
                // finally.
                reader.Close();
                return models;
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
        /// Returns the first column of the first row from OnlineOrderGetCount. Returns 0 when there
        /// are no rows or the value is NULL.
        /// </summary>
        public int GetCountOnlineOrders()
        {
            var result = 0;
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                SqlCommand command =
                    new SqlCommand { CommandText = "OnlineOrderGetCount", CommandType = CommandType.StoredProcedure, Connection = con };
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {

                    // Only the first row matters, so the loop breaks right after reading it.
                    result = reader[0] == DBNull.Value ? 0 : Convert.ToInt32(reader[0]);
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

        /// <summary>
        /// Returns the first column of the first row from TempOrderGetCount, filtered by the given
        /// serviceType. Like GetCountOnlineOrders, it gives 0 for no rows or a NULL value.
        /// </summary>
        public int GetCount(int serviceType)
        {
            var result = 0;
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                // The Connection is assigned after the parameter is added but before
                // ExecuteReader, which needs a connection set.
                var command =
                    new SqlCommand { CommandText = "TempOrderGetCount", CommandType = CommandType.StoredProcedure };
                command.Parameters.AddWithValue("@serviceType", serviceType);
                command.Connection = con;
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {

                    // A NULL count becomes 0 rather than throwing, and the loop stops after the
                    // first row.
                    result = reader[0] == DBNull.Value ? 0 : Convert.ToInt32(reader[0]);
                    break;

                }
                reader.Close();
                return result;
            }
            catch (Exception ex)
            {
                // As in the other methods, failures reach the caller as a plain Exception with
                // only the message, and the finally block still closes the connection.
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
    }
}
