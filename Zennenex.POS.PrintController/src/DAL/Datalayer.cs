/*
 * Loads invoice, reservation and discount-card data from SQL Server so it can be printed. Each
 * method builds its own SqlConnection from Settings.ConnectionString, and no state is kept between
 * calls. The dataset builders use one SqlDataAdapter per call and change its SelectCommand text
 * between fills, so each query fills one typed table of the dataset they return. The scalar
 * helpers each run one command. Several of them catch any failure and return a default value
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Zennenex.POS.PrintController.BaseClasses;
using static Zennenex.POS.PrintController.Helpers;

namespace Zennenex.POS.PrintController.DAL
{
    /// <summary>
    /// Static class with no fields. Every method builds its own connection, command and adapter, so
    /// one call never affects another.
    /// </summary>
    public static class Datalayer
    {
        /// <summary>
        /// Builds the reservation print dataset for one id: the reservation row, its ordered wares
        /// with names and menu prices, and every ceremony type. If the id matches nothing, the
        /// first two tables stay empty but the ceremony types are still filled.
        /// </summary>
        public static FactureOutputReservationDataSet GetReservation(int id)
        {
            var result = new FactureOutputReservationDataSet();

            var reserveStatement = string.Format("SELECT * FROM dbo.RESERVATION WHERE RESERVATION_ID = {0}", id);
            // The connection is never opened here. Fill opens a closed connection for each call
            // and closes it afterwards, so every fill below is a separate round trip.
            var connection = new SqlConnection(Settings.ConnectionString);
            var adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.Connection = connection;
            adapter.SelectCommand.CommandText = reserveStatement;
            adapter.Fill(result.RESERVATION);

            // Each line takes its price from MENU_CONTAINER, matched on both ware and menu. A
            // reserved ware that has no row for its menu drops out of the inner join and is
            // missing from the printout.
            var reservationContainerStatement = $@"
  SELECT rc.RESERVATION_ID, rc.WARE_ID, rc.MENU_ID, rc.WARE_QUANTITY_VC, rc.RESERVATION_CONTAINER_ID, w.WARE_NAME_VC, w.WARE_DESCRIPTION_VC, mc.WARE_PRICE_IN AS RESERVATION_CONTAINER_PRICE_IN
                 FROM dbo.RESERVATION_CONTAINER rc 
				 INNER JOIN dbo.WARE w ON w.WARE_ID = rc.WARE_ID 
				 INNER JOIN dbo.MENU_CONTAINER mc on mc.WARE_ID = rc.WARE_ID 
				                                     and mc.MENU_ID = rc.MENU_ID
				 WHERE rc.RESERVATION_ID = {id}";
            // Only the command text changes. The same command and connection serve all three
            // fills.
            adapter.SelectCommand.CommandText = reservationContainerStatement;
            adapter.Fill(result.RESERVATION_CONTAINER);

            // Has no filter, so the whole ceremony-type lookup comes back whatever the reservation
            // id is.
            var ceremonyStatement = string.Format("SELECT * FROM dbo.RESERVATION_CEREMONY_TYPE");
            adapter.SelectCommand.CommandText = ceremonyStatement;
            adapter.Fill(result.RESERVATION_CEREMONY_TYPE);

            return result;
        }

        /// <summary>
        /// Builds the print dataset for a single custom-order invoice. Unlike
        /// GetMultiFolderDataset, it reads lines through fn_CustomOrder_SelectFactureContainers,
        /// binds the member by parameter, loads neither REGION nor Settings, and adds the
        /// service-kind rows in code.
        /// </summary>
        public static MultiFolderDataSet GetMultiFolderDatasetForCustomOrder(int factureID)
        {
            var result = new MultiFolderDataSet();

            // The declared variable holds the latest saved-version time for this invoice. isnull
            // prints that time, or the invoice's own FACTURE_TIMEDATE_DT when no saved version
            // exists, because max over zero rows is null. The same id fills both {0} and {1}. The
            // Jalali date and order description columns always come back as empty strings from
            // this query.
            var factureStatement = string.Format(@"declare @FACTURE_TIMEDATE_DT datetime = (select max(FACTURE_TIMEDATE_DT) from FACTURE_LAST_VERSION where FACTURE_ID = {0});
                SELECT  
                FACTURE_ID,
                BRANCH_ID,
                USERS_ID,
                MEMBER_ID,
                FACTURE_DAMPING_IN,
                FACTURE_INOUT_KIND_IN,
                FACTURE_ACCOUNTING_KIND_IN,
                FACTURE_SERVICE_KIND_IN,
                isnull(@FACTURE_TIMEDATE_DT, FACTURE.FACTURE_TIMEDATE_DT) FACTURE_TIMEDATE_DT,
                FACTURE_DEL_TIMEDATE_DT,
                FACTURE_ADDRESS_VC,
                FACTURE_DESCRIPTION_VC,
                FACTURE_PAYOFF_BL,
                FACTURE_EXTRA_PAYMENT_IN,
                FACTURE_DELIVERY_PAYMENT_IN,
                FACTURE_TAX_IN,
                FACTURE_OUTPUT_ID,
                FACTURE_LAST_PRINT_NO_IN,
                FACTURE_PAYOFF_DATETIME_DT,
                FACTURE_DELIVERED_BL,
                FACTURE_DELIVERED_DATETIME_DT,
                FACTURE_ORDER_PRINT_NO_IN,
                FACTURE_DEBIT_BL,
                '' As   FACTURE_JALALI_TIMEDATE_VC,
                FACTURE_OUTPUT_DELIVEREDBY_ID,
                 ISNULL(GuestCount,'') As  FACTURE_GUEST_COUNT_IN,
                FACTURE_SERVICE_TAX_IN,
               '' As  FACTURE_ORDER_DESCRIPTION_VC,
                FACTURE_DAMPING_PRICE_IN,
                FACTURE_WARE_TOTAL_PRICE_IN,
                FACTURE_DESCRIPTIION_TOTAL_PRICE_IN,
                FACTURE_SERVICE_TAX_PRICE_IN,
                FACTURE_TAX_PRICE_IN,
                FACTURE_TOTAL_PRICE_IN,
                RESERVATION_ID,
                FACTURE_EARNEST_MONEY_IN,
                FACTURE_HAS_DISCOUNT_GROUP_BL,
                FACTURE_READY_SMS_NUMBER,
                FACTURE_COMPANY_CARD_PRICE_IN,
                FACTURE_KitchenDescription_VC,
                FACTURE_BANK_POS_PRICE_IN,
                FactureNumber,
                DeliverTime,
                BranchEntityId,
                SOURCE_TYPE_ID ,
                MiscellaneousMemberName

                FROM FACTURE
                WHERE FACTURE_ID = {1}", factureID, factureID);

            // Lines come from a table-valued function that takes the invoice id, not from the
            // inline join with description sums that GetMultiFolderDataset uses.
            var factureContainerStatement = $"select * from fn_CustomOrder_SelectFactureContainers({factureID})";

            var factureContainerDescriptionStatement = string.Format(@"
                SELECT
	                FACTURE_CONTAINER_DESCRIPTION_ID,
	                FCD.FACTURE_CONTAINER_ID,
	                FCD.DESCRIPTION_ID,
	                FCD.DESCRIPTION_PRICE_IN
                FROM FACTURE_CONTAINER_DESCRIPTION FCD
                INNER JOIN FACTURE_CONTAINER fc ON fc.FACTURE_CONTAINER_ID = FCD.FACTURE_CONTAINER_ID
                WHERE FC.FACTURE_ID = {0}", factureID);

            var givefoodplaceStatement = "SELECT * FROM GIVE_FOOD_PLACE ORDER BY GIVE_FOOD_PLACE_ID";
            var usersStatement = "SELECT * FROM USERS ORDER BY USERS_ID";
            // The two filter lines inside this statement are SQL comments, so every ware is
            // loaded, ordered by id.
            var wareStatement = @"
                SELECT w.WARE_ID, 
		            w.GIVE_FOOD_PLACE_ID, 
		            w.WARE_NAME_VC, 
		            w.WARE_PRICE_IN,
                    w.WARE_ACTIVE_BL, 
                    w.WARE_DESCRIPTION_VC, 
                    w.WARE_KEYBOARD_VC,
                    w.WARE_TIMEDATE_DT, 
                    w.WARE_SIZE_IN, 
                    w.WARE_CATEGORY_ID, 
                    w.WARE_BARCODE_VC,
                    w.WARE_PRINT_LABEL_BL
                FROM WARE w 
                --INNER JOIN MENU_CONTAINER mc ON mc.WARE_ID = w.WARE_ID
                --WHERE mc.MENU_ID = @MENU_ID
                ORDER BY w.WARE_ID";
            var descriptionStatement = "SELECT * FROM [DESCRIPTION] ORDER BY DESCRIPTION_ID";
            var factureoutputStatement = "SELECT * FROM FACTURE_OUTPUT ORDER BY FACTURE_OUTPUT_ID";
            var factureoutputkindStatement = "SELECT * FROM FACTURE_OUTPUT_KIND ORDER BY FACTURE_OUTPUT_KIND_ID";
            // @MEMBER_ID is not bound until the member step, where it takes its value from the
            // invoice row already loaded.
            var memberStatement = "SELECT * FROM MEMBER WHERE MEMBER_ID = @MEMBER_ID";
            var memberkindStatement = "SELECT * FROM MEMBER_KIND WHERE MEMBER_KIND_ID = @MEMBER_KIND_ID";
            var givefoodplacefactureoutputkind = "SELECT * FROM GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND";
            // Takes the description of the most recent table-service entry for this invoice that
            // has an ExitTime, ranked by the highest TableServiceHistoryId. With no such entry,
            // NotifyKitchen stays empty.
            var kitchenNotify = $@"select top 1 Description as NotifyText 
                                              from TableServiceHistory
                                                  where FactureId = {factureID}
                                                        and ExitTime is not null
                                                  order by TableServiceHistoryId desc";

            var connection = new SqlConnection(Settings.ConnectionString);
            var adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.Connection = connection;

            adapter.SelectCommand.CommandText = factureStatement;
            adapter.Fill(result.FACTURE);

            adapter.SelectCommand.CommandText = factureContainerStatement;
            adapter.Fill(result.FACTURE_CONTAINER);

            // The dataset was just created, so this guard and each Rows.Count == 0 guard below is
            // true, and every lookup query runs once per call.
            if (result.FACTURE_CONTAINER_DESCRIPTION.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = factureContainerDescriptionStatement;
                adapter.Fill(result.FACTURE_CONTAINER_DESCRIPTION);
            }

            if (result.GIVE_FOOD_PLACE.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = givefoodplaceStatement;
                adapter.Fill(result.GIVE_FOOD_PLACE);
            }
            if (result.USERS.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = usersStatement;
                adapter.Fill(result.USERS);
            }
            if (result.WARE.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = wareStatement;
                adapter.Fill(result.WARE);
            }
            if (result.DESCRIPTION.Rows.Count == 0)
            {
                // From here on, fills use a new command object. Later steps that only change
                // CommandText keep using it until the next replacement.
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.CommandText = descriptionStatement;
                adapter.Fill(result.DESCRIPTION);
            }
            if (result.FACTURE_OUTPUT.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = factureoutputStatement;
                adapter.Fill(result.FACTURE_OUTPUT);
            }
            if (result.FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = factureoutputkindStatement;
                adapter.Fill(result.FACTURE_OUTPUT_KIND);
            }
            if (result.MEMBER.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = memberStatement;
                // Reads MEMBER_ID from the first invoice row. This needs the invoice to exist:
                // with no FACTURE row, the indexer throws before anything is printed.
                adapter.SelectCommand.Parameters.AddWithValue("@MEMBER_ID", result.FACTURE[0]["MEMBER_ID"]);
                adapter.Fill(result.MEMBER);
            }
            if (result.MEMBER_KIND.Rows.Count == 0 && result.MEMBER.Rows.Count > 0)
            {
                // A fresh command is needed because the previous one already holds @MEMBER_ID.
                // This one needs at least one MEMBER row, so it is skipped for an invoice whose
                // member is missing.
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.CommandText = memberkindStatement;
                adapter.SelectCommand.Parameters.AddWithValue("@MEMBER_KIND_ID", result.MEMBER[0].MEMBER_KIND_ID);
                adapter.Fill(result.MEMBER_KIND);
            }
            if (result.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                // Replaced again so that the @MEMBER_KIND_ID parameter added above is not sent
                // with a statement that does not use it.
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.CommandText = givefoodplacefactureoutputkind;
                adapter.Fill(result.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND);
            }

            // Runs on the command created for the output-kind lookup, which has no parameters. The
            // invoice id written into the text is the only filter.
            adapter.SelectCommand.CommandText = kitchenNotify;
            adapter.Fill(result.NotifyKitchen);

            // FACTURE_SERVICE_KIND is not read from the database. Its three rows are built here
            // with ids 0, 1 and 2, each paired with the matching Settings.ServiceName value.
            result.FACTURE_SERVICE_KIND.AddFACTURE_SERVICE_KINDRow(0, Settings.ServiceName0);
            result.FACTURE_SERVICE_KIND.AddFACTURE_SERVICE_KINDRow(1, Settings.ServiceName1);
            result.FACTURE_SERVICE_KIND.AddFACTURE_SERVICE_KINDRow(2, Settings.ServiceName2);

            return result;
        }

        /// <summary>
        /// Builds the print dataset for a list of invoice ids. It fills the invoices, their lines
        /// and line descriptions, the members they reference, the full lookup tables, a one-row
        /// shop header, and a kitchen note.
        /// </summary>
        public static MultiFolderDataSet GetMultiFolderDataset(List<int> factureIDs)
        {
            // Writes the ids as a literal list. For example, [12, 15] becomes "12,15" inside each
            // IN (...). An empty list produces IN (), which SQL Server rejects, so callers must
            // pass at least one id.
            var factureIDsInSpecialFormat = string.Join(",", factureIDs);

            var result = new MultiFolderDataSet();

            // The Pager join is a left join, so invoices without a pager are still returned, with
            // PagerName as '' instead of null.
            string factureStatement = @"
            SELECT 
                FACTURE_ID,
                BRANCH_ID,
                USERS_ID,
                MEMBER_ID,
                FACTURE_DAMPING_IN,
                FACTURE_INOUT_KIND_IN,
                FACTURE_ACCOUNTING_KIND_IN,
                FACTURE_SERVICE_KIND_IN,
                FACTURE_TIMEDATE_DT,
                FACTURE_DEL_TIMEDATE_DT,
                FACTURE_ADDRESS_VC,
                FACTURE_DESCRIPTION_VC,
                FACTURE_PAYOFF_BL,
                FACTURE_EXTRA_PAYMENT_IN,
                FACTURE_DELIVERY_PAYMENT_IN,
                FACTURE_TAX_IN,
                FACTURE_OUTPUT_ID,
                FACTURE_LAST_PRINT_NO_IN,
                FACTURE_PAYOFF_DATETIME_DT,
                FACTURE_DELIVERED_BL,
                FACTURE_DELIVERED_DATETIME_DT,
                FACTURE_ORDER_PRINT_NO_IN,
                FACTURE_DEBIT_BL,
                '' As   FACTURE_JALALI_TIMEDATE_VC,
                FACTURE_OUTPUT_DELIVEREDBY_ID,
                 ISNULL(GuestCount,'') As  FACTURE_GUEST_COUNT_IN,
                FACTURE_SERVICE_TAX_IN,
               '' As  FACTURE_ORDER_DESCRIPTION_VC,
                FACTURE_DAMPING_PRICE_IN,
                FACTURE_WARE_TOTAL_PRICE_IN,
                FACTURE_DESCRIPTIION_TOTAL_PRICE_IN,
                FACTURE_SERVICE_TAX_PRICE_IN,
                FACTURE_TAX_PRICE_IN,
                FACTURE_TOTAL_PRICE_IN,
                RESERVATION_ID,
                FACTURE_EARNEST_MONEY_IN,
                FACTURE_HAS_DISCOUNT_GROUP_BL,
                FACTURE_READY_SMS_NUMBER,
                FACTURE_COMPANY_CARD_PRICE_IN,
                FACTURE_KitchenDescription_VC,
                FACTURE_BANK_POS_PRICE_IN,
                FactureNumber,
                DeliverTime,
                BranchEntityId,
                SOURCE_TYPE_ID,
                ISNULL( p.Pager_NAME_VC ,'')AS PagerName,
                MiscellaneousMemberName
             
                FROM FACTURE  LEFT JOIN Pager p 
                ON p.Pager_ID = FACTURE.Pager_ID WHERE FACTURE_ID IN (" + factureIDsInSpecialFormat + ")";
            // The quantity is returned with its sign reversed. The description price is summed per
            // line and is 0 when the line has none. ALL_DESCRIPTIONS_VC comes from the database
            // function, or '' when that returns null. Lines are ordered by ware category type and
            // then by container id, so lines of one category type sit together. The inner joins
            // drop any line whose ware or category row is missing.
            string factureContainerStatement = @"
            SELECT
	            FC.FACTURE_CONTAINER_ID,
	            FC.FACTURE_ID,
	            FC.FACTURE_CONTAINER_ROW,
	            FC.WARE_ID,
	            -FC.FACTURE_CONTAINER_WARE_QUANTITY_VC FACTURE_CONTAINER_WARE_QUANTITY_VC,
	            FC.FACTURE_CONTAINER_WARE_PRICE_IN,
	            FC.DESCRIPTION_ID,
                FC.FACTURE_CONTAINER_DESCRIPTION_VC,
                ISNULL((SELECT SUM(FCD.DESCRIPTION_PRICE_IN) FROM FACTURE_CONTAINER_DESCRIPTION FCD WHERE FCD.FACTURE_CONTAINER_ID = FC.FACTURE_CONTAINER_ID), 0) AS FACTURE_CONTAINER_DESCRIPTION_PRICE_IN,
                ISNULL(dbo.fnGET_FACTURE_CONTAINER_ALL_DESCRIPTIONS_VC(FC.FACTURE_CONTAINER_ID), '') AS ALL_DESCRIPTIONS_VC,
                FC.DiscountPrice
            FROM FACTURE_CONTAINER FC
            INNER JOIN WARE w ON w.WARE_ID = fc.WARE_ID
            INNER JOIN WARE_CATEGORY wc ON wc.WARE_CATEGORY_ID = w.WARE_CATEGORY_ID
            WHERE FACTURE_ID IN (" + factureIDsInSpecialFormat + @")
            ORDER BY wc.WARE_CATEGORY_TYPE_ID, FC.FACTURE_CONTAINER_ID";

            string factureContainerDescriptionStatement = @"
                SELECT
	                FACTURE_CONTAINER_DESCRIPTION_ID,
	                FCD.FACTURE_CONTAINER_ID,
	                FCD.DESCRIPTION_ID,
	                FCD.DESCRIPTION_PRICE_IN
                FROM FACTURE_CONTAINER_DESCRIPTION FCD
                INNER JOIN FACTURE_CONTAINER fc ON fc.FACTURE_CONTAINER_ID = FCD.FACTURE_CONTAINER_ID
                WHERE FC.FACTURE_ID IN (" + factureIDsInSpecialFormat + ")";

            string givefoodplaceStatement = "SELECT * FROM GIVE_FOOD_PLACE ORDER BY GIVE_FOOD_PLACE_ID";
            string usersStatement = "SELECT * FROM USERS ORDER BY USERS_ID";
            // Same columns as the custom-order ware list, except that a null WARE_DESCRIPTION_VC
            // comes back as ''.
            string wareStatement = @"
                SELECT w.WARE_ID, 
		            w.GIVE_FOOD_PLACE_ID, 
		            w.WARE_NAME_VC, 
		            w.WARE_PRICE_IN,
                    w.WARE_ACTIVE_BL, 
                    ISNULL(w.WARE_DESCRIPTION_VC, '') AS WARE_DESCRIPTION_VC,
                    w.WARE_KEYBOARD_VC,
                    w.WARE_TIMEDATE_DT, 
                    w.WARE_SIZE_IN, 
                    w.WARE_CATEGORY_ID, 
                    w.WARE_BARCODE_VC,
                    w.WARE_PRINT_LABEL_BL
                FROM WARE w 
                ORDER BY w.WARE_ID";
            string descriptionStatement = "SELECT * FROM [DESCRIPTION] ORDER BY DESCRIPTION_ID";
            string factureoutputStatement = "SELECT * FROM FACTURE_OUTPUT ORDER BY FACTURE_OUTPUT_ID";
            string factureoutputkindStatement = "SELECT * FROM FACTURE_OUTPUT_KIND ORDER BY FACTURE_OUTPUT_KIND_ID";
            // Members are chosen through the invoices themselves, so each distinct member of the
            // listed invoices is loaded once. Invoices without a member add no row.
            string memberStatement = "SELECT * FROM MEMBER WHERE MEMBER_ID IN (SELECT MEMBER_ID FROM FACTURE WHERE FACTURE_ID IN (" + factureIDsInSpecialFormat + "))";
            string memberkindStatement = "SELECT * FROM MEMBER_KIND WHERE MEMBER_KIND_ID = @MEMBER_KIND_ID";
            string givefoodplacefactureoutputkind = "SELECT * FROM GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND";
            string areaStatement = "SELECT * FROM REGION";
            // Returns exactly one row of four columns. Each column is a separate scalar lookup in
            // SETTINGS by id, so a missing setting gives a null column rather than no row.
            string settings = @"
                     SELECT 
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 16) AS Name,
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 19) AS Tell,
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 67) AS [Site],
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 18) AS [Address]";
            // Only the first id in the list is used. For an empty list FirstOrDefault returns 0,
            // but the fills above have already failed by this point.
            var kitchenNotify = $@"select top 1 Description as NotifyText 
                                              from TableServiceHistory
                                                  where FactureId = {factureIDs.FirstOrDefault()}
                                                        and ExitTime is not null
                                                  order by TableServiceHistoryId desc";

            var connection = new SqlConnection(Settings.ConnectionString);
            var adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.Connection = connection;

            adapter.SelectCommand.CommandText = factureStatement;
            adapter.Fill(result.FACTURE);

            adapter.SelectCommand.CommandText = factureContainerStatement;
            adapter.Fill(result.FACTURE_CONTAINER);

            // Unlike the lookup tables below, the invoice-specific tables are filled without a
            // guard.
            adapter.SelectCommand.CommandText = factureContainerDescriptionStatement;
            adapter.Fill(result.FACTURE_CONTAINER_DESCRIPTION);

            if (result.GIVE_FOOD_PLACE.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = givefoodplaceStatement;
                adapter.Fill(result.GIVE_FOOD_PLACE);
            }
            if (result.USERS.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = usersStatement;
                adapter.Fill(result.USERS);
            }
            if (result.WARE.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = wareStatement;
                adapter.Fill(result.WARE);
            }
            if (result.DESCRIPTION.Rows.Count == 0)
            {
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.CommandText = descriptionStatement;
                adapter.Fill(result.DESCRIPTION);
            }
            if (result.FACTURE_OUTPUT.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = factureoutputStatement;
                adapter.Fill(result.FACTURE_OUTPUT);
            }
            if (result.FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = factureoutputkindStatement;
                adapter.Fill(result.FACTURE_OUTPUT_KIND);
            }
            if (result.MEMBER.Rows.Count == 0)
            {
                try
                {
                    // Any failure here is replaced by a plain Exception with a fixed user-facing
                    // message. The original exception and its details are not passed on.
                    adapter.SelectCommand.CommandText = memberStatement;
                    adapter.Fill(result.MEMBER);
                }
                catch (Exception)
                {
                    throw new Exception("لطفا اطلاعات مشترک را درست کنید-خطا در بارگداری اطلاعات مشترک ممکن است فیلد شماره موبایل طولانی باشد ");
                }
            }
            if (result.MEMBER_KIND.Rows.Count == 0 && result.MEMBER.Rows.Count > 0)
            {
                // A new command, so that the parameter it adds applies only to this statement.
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.CommandText = memberkindStatement;
                // This takes the member kind of the first member only, and is skipped when the
                // invoices have no member rows.
                adapter.SelectCommand.Parameters.AddWithValue("@MEMBER_KIND_ID", result.MEMBER[0].MEMBER_KIND_ID);
                adapter.Fill(result.MEMBER_KIND);
            }
            if (result.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                adapter.SelectCommand = new SqlCommand();
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.CommandText = givefoodplacefactureoutputkind;
                adapter.Fill(result.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND);
            }
            // Reuses the parameterless command created for the output-kind lookup.
            if (result.REGION.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = areaStatement;
                adapter.Fill(result.REGION);
            }

            // Fills the one-row Settings table that supplies the shop header columns.
            adapter.SelectCommand.CommandText = settings;
            adapter.Fill(result.Settings);

            adapter.SelectCommand.CommandText = kitchenNotify;
            adapter.Fill(result.NotifyKitchen);

            return result;
        }

        /// <summary>
        /// Reads the last saved version of the given invoices from the FACTURE_LAST_VERSION tables
        /// instead of the live ones. Returns null when none of the ids has a saved version. The
        /// dataset it returns has no member, user or lookup tables except WARE.
        /// </summary>
        public static MultiFolderDataSet GetMultiFolderDatasetLastSavedVersion(List<int> factureIDs)
        {
            var result = new MultiFolderDataSet();

            var factureIDsInSpecialFormat = string.Join(",", factureIDs);

            // The version filter compares each row with the single highest version number across
            // all the given ids. With several ids, only rows at that one maximum are kept. For
            // example, invoice 5 saved at version 3 and invoice 6 at version 2 returns only
            // invoice 5.
            string factureStatement = @"
SELECT * FROM FACTURE_LAST_VERSION flv 
WHERE flv.FACTURE_ID in (" + factureIDsInSpecialFormat + @") 
    AND flv.FACTURE_LAST_VERSION_VERSION_IN = (SELECT MAX(FLV2.FACTURE_LAST_VERSION_VERSION_IN) FROM FACTURE_LAST_VERSION flv2 WHERE flv2.FACTURE_ID in (" + factureIDsInSpecialFormat + "))";

            // Counts every saved-version row for the ids, not only the latest. For example, one
            // invoice saved three times gives 3.
            var FactureLastVersionTotalCountStatement = @"SELECT count(*) as FactureEditedTotalCount FROM FACTURE_LAST_VERSION flv WHERE flv.FACTURE_ID in (" + factureIDsInSpecialFormat + @")";

            var connection = new SqlConnection(Settings.ConnectionString);
            var adapter = new SqlDataAdapter();

            adapter.SelectCommand = new SqlCommand();
            adapter.SelectCommand.Connection = connection;

            //اولوبت اول ذخیره در فاکتور ورژن است
            //در صورتیکه چند ورژن وجود داشت آخرین ورژن ایجاد شده نمایش داده شود
            adapter.SelectCommand.CommandText = factureStatement;
            adapter.Fill(result.FACTURE);

            if (result.FACTURE.Rows.Count == 0)
                return null;

            // The lines are loaded for the first matched version row only. When several rows
            // match, the lines of the others are not loaded.
            var factureLastVersionID = result.FACTURE.Rows[0]["FACTURE_LAST_VERSION_ID"];

            // The version id is written into the text. As in GetMultiFolderDataset, the quantity
            // sign is reversed. Here ALL_DESCRIPTIONS_VC copies the line's own description text,
            // because no per-line description function is called.
            string factureContainerStatement = $@"SELECT
	            FACTURE_CONTAINER_ID,
	            FACTURE_ID,
	            FACTURE_CONTAINER_ROW,
	            WARE_ID,
	            -FACTURE_CONTAINER_WARE_QUANTITY_VC FACTURE_CONTAINER_WARE_QUANTITY_VC,
	            FACTURE_CONTAINER_WARE_PRICE_IN,
	            DESCRIPTION_ID,
                ISNULL(FACTURE_CONTAINER_DESCRIPTION_VC, '') AS FACTURE_CONTAINER_DESCRIPTION_VC,
                ISNULL(FACTURE_CONTAINER_DESCRIPTION_VC, '') AS ALL_DESCRIPTIONS_VC,
                FACTURE_CONTAINER_LAST_VERSION_ID,
                FACTURE_LAST_VERSION_ID
                
            FROM FACTURE_CONTAINER_LAST_VERSION
            WHERE FACTURE_LAST_VERSION_ID = {factureLastVersionID} 
            ORDER BY FACTURE_CONTAINER_ID";

            adapter.SelectCommand.CommandText = factureContainerStatement;
            adapter.Fill(result.FACTURE_CONTAINER);

            // This ware list leaves out WARE_PRINT_LABEL_BL, which the other two ware statements
            // select.
            string wareStatement = @"
                SELECT w.WARE_ID, 
		            w.GIVE_FOOD_PLACE_ID, 
		            w.WARE_NAME_VC, 
		            w.WARE_PRICE_IN,
                    w.WARE_ACTIVE_BL, 
                    w.WARE_DESCRIPTION_VC, 
                    w.WARE_KEYBOARD_VC,
                    w.WARE_TIMEDATE_DT, 
                    w.WARE_SIZE_IN, 
                    w.WARE_CATEGORY_ID, 
                    w.WARE_BARCODE_VC
                FROM WARE w 
                ORDER BY w.WARE_ID";
            if (result.WARE.Rows.Count == 0)
            {
                adapter.SelectCommand.CommandText = wareStatement;
                adapter.Fill(result.WARE);
            }

            // Descriptions are joined to line versions through FACTURE_CONTAINER_LAST_VERSION_ID,
            // but each row reports the live FACTURE_CONTAINER_ID. A line version is kept when its
            // version id appears among the maxima computed for each invoice and container pair.
            string factureContainerDescriptionStatement = @"
                SELECT
	                Id FACTURE_CONTAINER_DESCRIPTION_ID,
	                fc.FACTURE_CONTAINER_ID FACTURE_CONTAINER_ID, -- or FACTURE_CONTAINER_LAST_VERSION_ID ?
	                fcd.DESCRIPTION_ID DESCRIPTION_ID,
	                DESCRIPTION_PRICE_IN DESCRIPTION_PRICE_IN
                FROM FACTURE_CONTAINER_DESCRIPTION_LAST_VERSION FCD
                INNER JOIN FACTURE_CONTAINER_LAST_VERSION fc 
                    ON fc.FACTURE_CONTAINER_LAST_VERSION_ID = FCD.FACTURE_CONTAINER_LAST_VERSION_ID
                WHERE FC.FACTURE_ID IN (" + factureIDsInSpecialFormat + @") and
                fc.FACTURE_LAST_VERSION_ID in (select MAX(FACTURE_LAST_VERSION_ID) from FACTURE_CONTAINER_LAST_VERSION fcl where fcl.FACTURE_ID IN (" + factureIDsInSpecialFormat + @") group by fcl.FACTURE_ID, fcl.FACTURE_CONTAINER_ID)";
            adapter.SelectCommand.CommandText = factureContainerDescriptionStatement;
            adapter.Fill(result.FACTURE_CONTAINER_DESCRIPTION);

            // Fills the count table on the same command. This step runs only when at least one
            // version row was found.
            adapter.SelectCommand.CommandText = FactureLastVersionTotalCountStatement;
            adapter.Fill(result.FactureLastVersionTotalCount);

            return result;
        }

        /// <summary>
        /// Turns an invoice id into a daily number. It asks GET_FIRST_FACTURE_ID_DAILY for the
        /// first invoice id since the current business day began, then offsets from that.
        /// </summary>
        public static int GetDailyFactureId(int FactureID, DateTime factureDateTime)
        {
            var connection = new SqlConnection(Settings.ConnectionString);
            var command = new SqlCommand("GET_FIRST_FACTURE_ID_DAILY", connection);
            command.CommandType = CommandType.StoredProcedure;

            int firstFactureID = 0;

            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                // The business day starts at Settings.ResetFactureHour, not at midnight. With a
                // reset hour of 4, an invoice at 10:15 uses 04:00 of the same day. An invoice at
                // 02:30 falls before the reset, so it uses 04:00 of the previous day.
                DateTime d = new DateTime(factureDateTime.Year, factureDateTime.Month, factureDateTime.Day, Settings.ResetFactureHour, 0, 0);
                if (factureDateTime.Hour < Settings.ResetFactureHour)
                {
                    d = d.AddDays(-1);
                }

                command.Parameters.AddWithValue("@datetime", d);

                // When the procedure returns no row, ExecuteScalar gives null and Convert.ToInt32
                // turns that into 0. A database NULL makes Convert.ToInt32 throw
                // InvalidCastException, which the first catch handles.
                firstFactureID = Convert.ToInt32(command.ExecuteScalar());

            }
            catch (InvalidCastException)
            {
                // With this fallback, the formula below reduces to FactureID itself.
                firstFactureID = Settings.ResetFactureFirstNumber;
            }
            catch
            {
                // Any other failure, such as a connection error, leaves 0, so the result becomes
                // ResetFactureFirstNumber + FactureID.
                firstFactureID = 0;
            }
            finally
            {
                connection.Close();
            }

            // Daily number = first number + distance from the day's first invoice. For example,
            // with first number 1, first id 1000 and FactureID 1050, the result is 51.
            return Settings.ResetFactureFirstNumber + FactureID - firstFactureID;
        }

        /// <summary>
        /// Returns true when the stored procedure gives a credit-card payoff row for the invoice,
        /// and then writes that row's CARD_ID and CARD_CREDIT_IN into the ref arguments. On false,
        /// both keep the caller's values. Nothing is caught here, so database errors reach the
        /// caller. The (int) unboxing also throws unless the column holds an exact Int32 value,
        /// which rules out null.
        /// </summary>
        public static bool GetPayoffWithCreditCardInfo(int factureId, ref int cardId, ref int remainderCredit)
        {
            var connection = new SqlConnection(Settings.ConnectionString);
            var result = new DataTable();
            // The object initializer sets CommandType on the SelectCommand that the constructor
            // built from the procedure name, so the name is run as a procedure and not as SQL
            // text.
            var adapter = new SqlDataAdapter("GET_PAYOFF_CREDIT_CARD_INFO", connection) { SelectCommand = { CommandType = CommandType.StoredProcedure } };
            adapter.SelectCommand.Parameters.AddWithValue("@FACTURE_ID", factureId);

            adapter.Fill(result);

            if (result.Rows.Count == 0)
            {
                return false;
            }

            cardId = ((int)result.Rows[0]["CARD_ID"]);
            remainderCredit = ((int)result.Rows[0]["CARD_CREDIT_IN"]);

            return true;
        }

        /// <summary>
        /// Returns true only when at least one DISCOUNT_CARD_USAGE row names the invoice. The query
        /// returns the text TRUE or FALSE, which bool.Parse reads. Any failure, including a
        /// connection error, gives false.
        /// </summary>
        public static bool IsDiscountCardUsedForFacture(int factureId)
        {
            bool result = false;
            var connection = new SqlConnection(Settings.ConnectionString);
            var command = new SqlCommand(@"IF EXISTS 
                                    (
                                         SELECT *
                                         FROM   DISCOUNT_CARD_USAGE dcu
                                         WHERE  dcu.FACTURE_ID = @factureId
                                    )
                                      SELECT 'TRUE'
                                  ELSE
                                      SELECT 'FALSE' ", connection);
            command.Parameters.AddWithValue("@factureId", factureId);

            try
            {
                connection.Open();

                // bool.Parse ignores case, so the upper-case text from the query parses directly.
                result = bool.Parse(command.ExecuteScalar().ToString());
            }
            catch
            {
                result = false;
            }
            finally
            {
                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Gives the card balance built up before this invoice. It sums the transaction amounts of
        /// the invoice's card over every usage row whose id is lower than one usage row of this
        /// invoice. If the invoice has no usage, the comparison with NULL matches nothing and
        /// ISNULL gives 0. If the invoice used two cards, the DISTINCT subquery returns two values,
        /// the query fails, and the empty catch leaves 0.
        /// </summary>
        public static int DiscountCardPreviousCreditForFacture(int factureId)
        {
            var result = 0;
            var connection = new SqlConnection(Settings.ConnectionString);
            var command = new SqlCommand(@"SELECT ISNULL(
                                              SUM(dcu.DISCOUNT_CARD_USAGE_DISCOUNT_TRANSACTION_PRICE_FL),
                                              0
                                          ) AS previus
                                   FROM   DISCOUNT_CARD_USAGE dcu
                                   WHERE  dcu.DISCOUNT_CARD_USAGE_ID < (
                                              SELECT TOP 1 dcu3.DISCOUNT_CARD_USAGE_ID
                                              FROM   DISCOUNT_CARD_USAGE dcu3
                                              WHERE  dcu3.FACTURE_ID = @factureId
                                          )
                                          AND dcu.DISCOUNT_CARD_ID = (
                                                  SELECT DISTINCT dcu2.DISCOUNT_CARD_ID
                                                  FROM   DISCOUNT_CARD_USAGE dcu2
                                                  WHERE  dcu2.FACTURE_ID = @factureId
                                              )
                                   ", connection);
            command.Parameters.AddWithValue("@factureId", factureId);

            try
            {
                connection.Open();
                // int.Parse needs the summed value as integer text. Text it cannot parse, like any
                // other failure, leaves the initial 0.
                result = int.Parse(command.ExecuteScalar().ToString());
            }
            catch
            {
            }
            finally
            {
                connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Sums the invoice's usage amounts, leaving out AddingToCredit rows, so it gives the
        /// credit spent on this invoice. ISNULL gives 0 when there are no rows. Any failure,
        /// including a sum whose text is not an integer, also returns 0.
        /// </summary>
        public static int DiscountCardUsedCreditForFacture(int factureId)
        {
            var amount = 0;
            var connection = new SqlConnection(Settings.ConnectionString);
            var command = new SqlCommand(@"SELECT ISNULL(SUM(dcu.DISCOUNT_CARD_USAGE_DISCOUNT_TRANSACTION_PRICE_FL), 0)
                                   FROM   DISCOUNT_CARD_USAGE dcu
                                   WHERE  dcu.FACTURE_ID = @factureId
                                          AND dcu.DISCOUNT_CARD_USAGE_TYPE_IN <> @addingType", connection);
            command.Parameters.AddWithValue("@factureId", factureId);
            command.Parameters.AddWithValue("@addingType", (int)DiscountCardUsageType.AddingToCredit);

            try
            {
                connection.Open();
                amount = int.Parse(command.ExecuteScalar().ToString());
            }
            catch
            {
            }
            finally
            {
                connection.Close();
            }

            return amount;
        }

        /// <summary>
        /// Returns the AddingToCredit amount recorded for the invoice. With no such row,
        /// ExecuteScalar returns null, the ToString call throws, and the empty catch leaves 0. With
        /// several rows, only the first one returned counts, because no SUM is taken.
        /// </summary>
        public static int DiscountCardAddedCreditForFacture(int factureId)
        {
            var amount = 0;
            var connection = new SqlConnection(Settings.ConnectionString);
            var command = new SqlCommand(@"SELECT ISNULL(dcu.DISCOUNT_CARD_USAGE_DISCOUNT_TRANSACTION_PRICE_FL, 0)
                                   FROM   DISCOUNT_CARD_USAGE dcu
                                   WHERE  dcu.FACTURE_ID = @factureId
                                       AND dcu.DISCOUNT_CARD_USAGE_TYPE_IN = @addingType", connection);
            command.Parameters.AddWithValue("@factureId", factureId);
            command.Parameters.AddWithValue("@addingType", (int)DiscountCardUsageType.AddingToCredit);

            try
            {
                connection.Open();
                amount = int.Parse(command.ExecuteScalar().ToString());
            }
            catch
            {
            }
            finally
            {
                connection.Close();
            }

            return amount;
        }

        /// <summary>
        /// Looks up the name of an in-charge person in FACTURE_INCHARGE by id.
        /// </summary>
        public static string GetGarconName(int garconId)
        {
            string result = "";
            string statement = @"
                SELECT fi.FACTURE_INCHARGE_NAME_VC
                FROM FACTURE_INCHARGE fi
                WHERE fi.FACTURE_INCHARGE_ID = @GarconId
            ";

            SqlConnection connection = new SqlConnection(Settings.ConnectionString);

            SqlCommand command = new SqlCommand(statement, connection);
            command.Parameters.AddWithValue("@GarconId", garconId);

            // Open and ExecuteScalar run outside the try below, so connection or query errors
            // propagate to the caller.
            connection.Open();

            object temp = command.ExecuteScalar();

            connection.Close();

            try
            {
                // With no matching row the result is null, not the initial "". A NULL name gives
                // "" because DBNull's ToString returns an empty string.
                result = (temp != null) ? temp.ToString() : null;
            }
            catch { }

            return result;
        }
    }
}
