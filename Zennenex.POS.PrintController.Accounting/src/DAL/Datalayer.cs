/*
 * Reads reservation and invoice data from SQL Server into typed datasets and scalar values for
 * printing. Each method builds its own SqlConnection from Settings.ConnectionString. The dataset
 * loaders reuse one SqlDataAdapter and change its command text between Fill calls; because the
 * connection is never opened there, Fill opens and closes it on each call. Facture and reservation
 * ids go into the SQL text as integer literals, while a few lookups bind SqlParameters instead.
 * Most scalar helpers close the connection in finally and turn failures into 0, false or an empty
 * string. The class has no fields, so calls share no state.
 */
using System;
using Zennenex.POS.PrintController.BaseClasses;
using System.Data.SqlClient;
using System.Data;
using Zennenex.POS.PrintController.Accounting;

namespace Zennenex.POS.PrintController.Accounting.DAL
{
    /// <summary>
    /// Static holder with no fields, so every method is independent and can be called in any order.
    /// </summary>
    public static class Datalayer
    {
        /// <summary>
        /// Loads one reservation, its line items joined to ware names and prices, and the ceremony
        /// type table into a new FactureOutputReservationDataSet. One adapter runs the three
        /// queries in turn against the same connection.
        /// </summary>
        public static FactureOutputReservationDataSet GetReservation(int id)
        {
            var dataset = new FactureOutputReservationDataSet();
            // The id is an int, so its text is only digits; for example 42 gives "WHERE
            // RESERVATION_ID = 42". An unknown id leaves RESERVATION empty without raising an
            // error.
            string query = string.Format(@"SELECT * FROM dbo.RESERVATION WHERE RESERVATION_ID = {0}", id.ToString());

            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter();

            da.SelectCommand = new SqlCommand();
            da.SelectCommand.Connection = connection;
            da.SelectCommand.CommandText = query;


            da.Fill(dataset.RESERVATION);

            // The ware price is aliased to RESERVATION_CONTAINER_PRICE_IN so Fill puts it into
            // that column of the typed table by name. The inner join drops any item whose ware row
            // is missing.
            query = string.Format(@"
                 SELECT rc.RESERVATION_ID, rc.WARE_ID, rc.MENU_ID, rc.WARE_QUANTITY_VC, rc.RESERVATION_CONTAINER_ID, w.WARE_NAME_VC, w.WARE_DESCRIPTION_VC, w.WARE_PRICE_IN AS RESERVATION_CONTAINER_PRICE_IN
                 FROM dbo.RESERVATION_CONTAINER rc INNER JOIN dbo.WARE w ON w.WARE_ID = rc.WARE_ID WHERE rc.RESERVATION_ID = {0}", id.ToString());
            da.SelectCommand.CommandText = query;

            da.Fill(dataset.RESERVATION_CONTAINER);

            // Ceremony types are not filtered by the reservation; the whole table is loaded on
            // every call.
            query = string.Format(@"SELECT * FROM dbo.RESERVATION_CEREMONY_TYPE");
            da.SelectCommand.CommandText = query;

            da.Fill(dataset.RESERVATION_CEREMONY_TYPE);

            return dataset;
        }

        /// <summary>
        /// Builds the print dataset for a single facture, where each line carries its current
        /// quantity, its quantity in the latest saved version and a changed flag. The facture row
        /// must exist: the MEMBER step reads FACTURE[0] and throws when that table is empty. Lookup
        /// tables are filled after the facture and its lines, and three service kind rows are added
        /// from Settings at the end.
        /// </summary>
        public static MultiFolderDataSet GetMultiFolderDatasetForCustomOrder(int factureID)
        {
            MultiFolderDataSet dataset = new MultiFolderDataSet();

            // FACUTRE
            string query =string.Format(@"SELECT  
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
                SOURCE_TYPE_ID FROM FACTURE WHERE FACTURE_ID = {0}", factureID.ToString());


            // FACUTRE CONTAINER
            string query2 = string.Format(@"
                DECLARE @FactureId INT
                SET @FactureId = {0}

               DECLARE @FactureLastVersionId INT

                DECLARE @CurrentFacture TABLE (
	                WareId INT,
	                Quantity float,
	                Descriptions NVARCHAR(4000),
                    SortNumber int
                )

                DECLARE @PreviousFacture TABLE (
	                WareId INT,
	                Quantity float,
	                Descriptions NVARCHAR(4000)
                )

                DECLARE @TEMP TABLE (
	                                FACTURE_ID INT, 
	                                WARE_ID INT, 
	                                FACTURE_CONTAINER_WARE_QUANTITY_VC FLOAT, 
	                                FACTURE_CONTAINER_PREVIOUS_WARE_QUANTITY_VC FLOAT,
	                                ALL_DESCRIPTIONS_VC NVARCHAR(4000),
	                                FACTURE_CONTAINER_IS_CHANGED_BL BIT,
                                    SortNumber int
                )
                	                
                SELECT 
	                @FactureLastVersionId = MAX(flv.FACTURE_LAST_VERSION_ID) 
                FROM FACTURE_LAST_VERSION flv 
                WHERE flv.FACTURE_ID = @FactureId

                INSERT INTO @CurrentFacture 
                SELECT 
	                fc.WARE_ID, 
	                -fc.FACTURE_CONTAINER_WARE_QUANTITY_VC,
	                ISNULL(dbo.fnGET_FACTURE_CONTAINER_ALL_DESCRIPTIONS_VC(fc.FACTURE_CONTAINER_ID), ''),
                    fc.FACTURE_CONTAINER_ID
                FROM FACTURE_CONTAINER fc
                WHERE fc.FACTURE_ID = @FactureId

                INSERT INTO @PreviousFacture
                SELECT 
	                fclv.WARE_ID,
	                -fclv.FACTURE_CONTAINER_WARE_QUANTITY_VC,
	                ISNULL(fclv.FACTURE_CONTAINER_DESCRIPTION_VC, '')
                FROM FACTURE_CONTAINER_LAST_VERSION fclv
                WHERE fclv.FACTURE_LAST_VERSION_ID = @FactureLastVersionId

                INSERT INTO @TEMP
                SELECT 
	                @FactureId,
	                T.WareId,
	                T.CurrentQuantity,
	                T.PreviousQuantity,
	                T.Descriptions,
	                CASE WHEN T.CurrentQuantity <> T.PreviousQuantity THEN 1 ELSE 0 END,
                    T.SortNumber
                FROM
                (
                SELECT 
	                @FactureId AS FactureId,
	                ISNULL(cf.WareId, pf.WareId) AS WareId,
	                ISNULL(cf.Quantity, 0) AS CurrentQuantity,
	                ISNULL(pf.Quantity, 0) AS PreviousQuantity,
	                ISNULL(cf.Descriptions, pf.Descriptions) AS Descriptions,
                    ISNULL(cf.SortNumber , 0) as SortNumber
                FROM @CurrentFacture cf
                FULL OUTER JOIN @PreviousFacture pf ON pf.WareId = cf.WareId AND pf.Descriptions = cf.Descriptions
                ) AS T

                SELECT * FROM @TEMP", factureID.ToString());

            // GIVE_FOOD_PLACE
            string query3 = @"SELECT * FROM GIVE_FOOD_PLACE ORDER BY GIVE_FOOD_PLACE_ID";

            // USERS
            string query4 = @"SELECT * FROM USERS ORDER BY USERS_ID";

            // WARE
            string query5 = @"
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

            // DESCRIPTION
            string query6 = @"SELECT * FROM [DESCRIPTION] ORDER BY DESCRIPTION_ID";

            // FACTURE_OUTPUT
            string query7 = @"SELECT * FROM FACTURE_OUTPUT ORDER BY FACTURE_OUTPUT_ID";

            // FACTURE_OUTPUT_KIND
            string query8 = @"SELECT * FROM FACTURE_OUTPUT_KIND ORDER BY FACTURE_OUTPUT_KIND_ID";

            // MEMBER
            string query9 = @"SELECT * FROM MEMBER WHERE MEMBER_ID = @MEMBER_ID";

            // MEMBER_KIND
            string query10 = @"SELECT * FROM MEMBER_KIND WHERE MEMBER_KIND_ID = @MEMBER_KIND_ID";

            // GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND
            string query11 = @"SELECT * FROM GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND";


            // conection
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            // This one adapter serves every query below. Only its command text, and in some steps
            // the command object itself, changes between Fill calls.
            SqlDataAdapter da = new SqlDataAdapter();

            da.SelectCommand = new SqlCommand();
            da.SelectCommand.Connection = connection;
            // FACTURE_JALALI_TIMEDATE_VC and FACTURE_ORDER_DESCRIPTION_VC are selected as empty
            // string literals rather than read from table columns.
            da.SelectCommand.CommandText = query;


            // FACUTRE
            da.Fill(dataset.FACTURE);


            // FACUTRE CONTAINER
            da.SelectCommand.CommandText = query2;
            // The batch compares the live lines with the saved version that has the highest
            // FACTURE_LAST_VERSION_ID. Both sides negate their quantities, and a full outer join
            // on ware id and description text pairs them up. Example: ware 5 at 3 now and at 2 in
            // the saved version gives current 3, previous 2, changed 1. A ware found only in the
            // saved version gets current 0 and SortNumber 0. With no saved version the id is NULL,
            // so every line with a nonzero quantity is flagged. A ware whose description changed
            // yields two rows.
            da.Fill(dataset.FACTURE_CONTAINER);

            // GIVE_FOOD_PLACE
            if (dataset.GIVE_FOOD_PLACE.Rows.Count == 0)
            {
                // Each lookup below is guarded, so it is read only while its table has no rows
                // yet.
                da.SelectCommand.CommandText = query3;
                da.Fill(dataset.GIVE_FOOD_PLACE);
            }

            // USERS
            if (dataset.USERS.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query4;
                da.Fill(dataset.USERS);
            }

            // WARE
            if (dataset.WARE.Rows.Count == 0)
            {
                // Every ware in the table is loaded, ordered by id, not only the wares on this
                // facture.
                da.SelectCommand.CommandText = query5;
                da.Fill(dataset.WARE);
            }

            // DESCRIPTION
            if (dataset.DESCRIPTION.Rows.Count == 0)
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = connection;
                da.SelectCommand.CommandText = query6;
                da.Fill(dataset.DESCRIPTION);
            }

            // FACTURE_OUTPUT
            if (dataset.FACTURE_OUTPUT.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query7;
                da.Fill(dataset.FACTURE_OUTPUT);
            }

            // FACUTRE_OUTPUT_KIND
            if (dataset.FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query8;
                da.Fill(dataset.FACTURE_OUTPUT_KIND);
            }

            // MEMBER
            if (dataset.MEMBER.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query9;
                // MEMBER_ID comes from the first facture row. A NULL member is bound as DBNull,
                // and "= NULL" matches nothing. MEMBER then stays empty and the MEMBER_KIND step
                // is skipped.
                da.SelectCommand.Parameters.AddWithValue("@MEMBER_ID", dataset.FACTURE[0]["MEMBER_ID"]);
                da.Fill(dataset.MEMBER);
            }

            // MEMBER_KIND
            if (dataset.MEMBER_KIND.Rows.Count == 0 && dataset.MEMBER.Rows.Count > 0)
            {
                // A fresh command drops the @MEMBER_ID parameter added above, so only
                // @MEMBER_KIND_ID is bound for this query.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = connection;
                da.SelectCommand.CommandText = query10;
                // Indexing row 0 requires at least one MEMBER row. With no member row, this block
                // is skipped.
                da.SelectCommand.Parameters.AddWithValue("@MEMBER_KIND_ID", dataset.MEMBER[0].MEMBER_KIND_ID);
                da.Fill(dataset.MEMBER_KIND);
            }

            // GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND
            if (dataset.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                // Another fresh command, so the @MEMBER_KIND_ID parameter is not sent with this
                // unparameterised query.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = connection;
                da.SelectCommand.CommandText = query11;
                da.Fill(dataset.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND);
            }

            // Service kinds are not read from the database. Three rows with keys 0, 1 and 2 are
            // added in memory, with names taken from Settings.
            dataset.FACTURE_SERVICE_KIND.AddFACTURE_SERVICE_KINDRow(0, Settings.ServiceName0);
            dataset.FACTURE_SERVICE_KIND.AddFACTURE_SERVICE_KINDRow(1, Settings.ServiceName1);
            dataset.FACTURE_SERVICE_KIND.AddFACTURE_SERVICE_KINDRow(2, Settings.ServiceName2);

            return dataset;
        }

        /// <summary>
        /// Builds the print dataset for one or more factures: pager names, lines sorted by ware
        /// category, members, lookup tables and shop settings. The list must hold at least one id.
        /// Each WHERE clause is closed only when its loop reaches the last id, so an empty list
        /// leaves "WHERE (" open and the first Fill fails.
        /// </summary>
        public static MultiFolderDataSet GetMultiFolderDataset(System.Collections.Generic.List<int> factureIDs)
        {
            MultiFolderDataSet dataset = new MultiFolderDataSet();

            // The LEFT JOIN keeps factures that have no pager, and ISNULL turns their missing
            // pager name into an empty string.
            string query = string.Format(@"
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
                ISNULL( p.Pager_NAME_VC ,'')AS PagerName
             
                FROM FACTURE "
                + " LEFT JOIN Pager p "
                + "ON p.Pager_ID = FACTURE.Pager_ID "
                +" WHERE (");

            // Adds one equality per id, joined by OR, and closes the parenthesis after the last
            // one; [7, 9] gives "(FACTURE_ID =7 OR FACTURE_ID =9) ". A duplicate id only repeats a
            // condition and adds no rows.
            for (int i = 0; i < factureIDs.Count; i++)
            {
                query += string.Format("FACTURE_ID ={0}", factureIDs[i].ToString());
                if (i != (factureIDs.Count - 1))
                {
                    query += " OR ";
                }
                else
                {
                    query += ") ";
                }
            }

            // FACUTRE CONTAINER
            string query2 = string.Format(@"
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
            WHERE (");

            // Same OR list for the lines. The trailing space after ")" matters because ORDER BY is
            // appended directly after it.
            for (int i = 0; i < factureIDs.Count; i++)
            {
                query2 += string.Format("FACTURE_ID ={0}", factureIDs[i].ToString());
                if (i != (factureIDs.Count - 1))
                {
                    query2 += " OR ";
                }
                else
                {
                    query2 += ") ";
                }
            }
            // Lines are grouped by category type, then ordered by line id. Each line also carries
            // the sum of its description prices, or 0 when it has none. The inner joins drop lines
            // whose ware or category row is missing.
            query2 += "ORDER BY wc.WARE_CATEGORY_TYPE_ID, FC.FACTURE_CONTAINER_ID";

            string query3_1 = string.Format(@"
                SELECT
	                FACTURE_CONTAINER_DESCRIPTION_ID,
	                FACTURE_CONTAINER_ID,
	                DESCRIPTION_ID,
	                DESCRIPTION_PRICE_IN
                FROM FACTURE_CONTAINER_DESCRIPTION FCD
                INNER JOIN FACTURE_CONTAINER fc ON fc.FACTURE_CONTAINER_ID = FCD.FACTURE_CONTAINER_ID
                WHERE (");

            for(int i = 0; i< factureIDs.Count; i++)
            {
                query3_1 += string.Format("FC.FACTURE_ID ={0}", factureIDs[i].ToString());
                if (i != (factureIDs.Count - 1))
                {
                    query3_1 += " OR ";
                }
                else
                {
                    query3_1 += ") ";
                }
            }
           



            // GIVE_FOOD_PLACE
            string query4 = @"SELECT * FROM GIVE_FOOD_PLACE ORDER BY GIVE_FOOD_PLACE_ID";

            // USERS
            string query5 = @"SELECT * FROM USERS ORDER BY USERS_ID";

            // WARE
            string query6 = @"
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

            // DESCRIPTION
            string query7 = @"SELECT * FROM [DESCRIPTION] ORDER BY DESCRIPTION_ID";

            // FACTURE_OUTPUT
            string query8 = @"SELECT * FROM FACTURE_OUTPUT ORDER BY FACTURE_OUTPUT_ID";

            // FACTURE_OUTPUT_KIND
            string query9 = @"SELECT * FROM FACTURE_OUTPUT_KIND ORDER BY FACTURE_OUTPUT_KIND_ID";

            // MEMBER
            string query10 = @"SELECT * FROM MEMBER WHERE MEMBER_ID IN (SELECT MEMBER_ID FROM FACTURE WHERE FACTURE_ID IN ({0}))";
            // getCommaSeparatedNumbers turns [7, 9] into "7,9", giving "FACTURE_ID IN (7,9)". A
            // member shared by two factures is returned once, because the outer query filters
            // MEMBER rather than joining.
            query10 = string.Format(query10, getCommaSeparatedNumbers(factureIDs));

            // MEMBER_KIND
            string query11 = @"SELECT * FROM MEMBER_KIND WHERE MEMBER_KIND_ID = @MEMBER_KIND_ID";

            // GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND
            string query12 = @"SELECT * FROM GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND";

            // REGION
            string query13 = @"SELECT * FROM REGION";

            // SETTEINGS
            string query14 = @"
                     SELECT 
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 16) AS Name,
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 19) AS Tell,
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 67) AS [Site],
                     (SELECT SETTING_VALUE_VC FROM dbo.SETTINGS WHERE SETTING_ID = 18) AS [Address]";




            // conection
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter();

            da.SelectCommand = new SqlCommand();
            da.SelectCommand.Connection = connection;
            da.SelectCommand.CommandText = query;


            // FACUTRE
            da.Fill(dataset.FACTURE);


            // FACUTRE CONTAINER
            da.SelectCommand.CommandText = query2;
            da.Fill(dataset.FACTURE_CONTAINER);

            // GIVE_FOOD_PLACE
            if (dataset.GIVE_FOOD_PLACE.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query4;
                da.Fill(dataset.GIVE_FOOD_PLACE);
            }

            // USERS
            if (dataset.USERS.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query5;
                da.Fill(dataset.USERS);
            }

            // WARE
            if (dataset.WARE.Rows.Count == 0)
            {
                // Unlike the single-facture loader, this ware query turns a NULL description into
                // an empty string.
                da.SelectCommand.CommandText = query6;
                da.Fill(dataset.WARE);
            }

            // DESCRIPTION
            if (dataset.DESCRIPTION.Rows.Count == 0)
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = connection;
                da.SelectCommand.CommandText = query7;
                da.Fill(dataset.DESCRIPTION);
            }

            // FACTURE_OUTPUT
            if (dataset.FACTURE_OUTPUT.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query8;
                da.Fill(dataset.FACTURE_OUTPUT);
            }

            // FACUTRE_OUTPUT_KIND
            if (dataset.FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query9;
                da.Fill(dataset.FACTURE_OUTPUT_KIND);
            }

            // MEMBER
            if (dataset.MEMBER.Rows.Count == 0)
            {
                da.SelectCommand.CommandText = query10;
                da.Fill(dataset.MEMBER);
            }

            // MEMBER_KIND
            if (dataset.MEMBER_KIND.Rows.Count == 0 && dataset.MEMBER.Rows.Count > 0)
            {
                // A new command gives a clean parameter list for @MEMBER_KIND_ID.
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = connection;
                da.SelectCommand.CommandText = query11;
                // Only the first member's kind is loaded. Indexing row 0 requires at least one
                // MEMBER row, otherwise this block is skipped.
                da.SelectCommand.Parameters.AddWithValue("@MEMBER_KIND_ID", dataset.MEMBER[0].MEMBER_KIND_ID);
                da.Fill(dataset.MEMBER_KIND);
            }

            // GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND
            if (dataset.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND.Rows.Count == 0)
            {
                da.SelectCommand = new SqlCommand();
                da.SelectCommand.Connection = connection;
                da.SelectCommand.CommandText = query12;
                da.Fill(dataset.GIVE_FOOD_PLACE_FACTURE_OUTPUT_KIND);
            }

            // REGION
            if(dataset.REGION.Rows.Count == 0)
            {
                // REGION is loaded whole, with no filter by facture.
                da.SelectCommand.CommandText = query13;
                da.Fill(dataset.REGION);
            }

            // SETTINGS
            da.SelectCommand.CommandText = query14;
            // The settings query always runs and returns exactly one row. Each of its four columns
            // is read from a separate SETTINGS row by id, and a missing setting gives NULL in its
            // column instead of dropping the row.
            da.Fill(dataset.Settings);

            return dataset;
        }

        /// <summary>
        /// Loads saved versions from FACTURE_LAST_VERSION instead of the live tables, keeping only
        /// rows at the highest version number found across all the given ids. Returns null when no
        /// row matches, so callers must check the result. Lines are read for the first matching row
        /// only, and a total count of saved versions is added.
        /// </summary>
        public static MultiFolderDataSet GetMultiFolderDatasetLastSavedVersion(System.Collections.Generic.List<int> factureIDs)
        {
            MultiFolderDataSet dataset = new MultiFolderDataSet();



            // ###### LAST VERSION ######       
            string query = string.Format(@"SELECT * FROM FACTURE_LAST_VERSION flv WHERE(");

            for (int i = 0; i < factureIDs.Count; i++)
            {
                query += string.Format("flv.FACTURE_ID ={0}", factureIDs[i].ToString());
                if (i != (factureIDs.Count - 1))
                {
                    query += " OR ";
                }
                else
                {
                    query += ") ";
                }
            }
                    
            // The subquery takes one maximum over all the listed factures together, not one per
            // facture. Example: facture 7 with versions 1 and 2 and facture 9 with version 1 give
            // a maximum of 2, so only facture 7's version 2 row is returned.
            query += "AND flv.FACTURE_LAST_VERSION_VERSION_IN = (SELECT MAX(FLV2.FACTURE_LAST_VERSION_VERSION_IN) FROM FACTURE_LAST_VERSION flv2 WHERE(";
            
            for (int i = 0; i < factureIDs.Count; i++)
            {
                query += string.Format("flv2.FACTURE_ID ={0}", factureIDs[i].ToString());
                if (i != (factureIDs.Count - 1))
                {
                    query += " OR ";
                }
                else
                {
                    query += ")) ";
                }
            }

            
            // FACUTRE CONTAINER
            string query2 = @"SELECT
	            FACTURE_CONTAINER_ID,
	            FACTURE_ID,
	            FACTURE_CONTAINER_ROW,
	            WARE_ID,
	            -FACTURE_CONTAINER_WARE_QUANTITY_VC FACTURE_CONTAINER_WARE_QUANTITY_VC,
	            FACTURE_CONTAINER_WARE_PRICE_IN,
	            DESCRIPTION_ID,
                ISNULL(FACTURE_CONTAINER_DESCRIPTION_VC, ''),
                ISNULL(FACTURE_CONTAINER_DESCRIPTION_VC, '') AS ALL_DESCRIPTIONS_VC
                
            FROM FACTURE_CONTAINER_LAST_VERSION
            WHERE FACTURE_LAST_VERSION_ID = {0} 
            ORDER BY FACTURE_CONTAINER_ID";


            string query4 = @"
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

            // Counts every saved version row of the listed factures across all versions; the
            // example above gives 3.
            string query5 = string.Format(@"SELECT count(*) as FactureEditedTotalCount FROM FACTURE_LAST_VERSION flv WHERE(");

            for (int i = 0; i < factureIDs.Count; i++)
            {
                query5 += string.Format("flv.FACTURE_ID ={0}", factureIDs[i].ToString());
                if (i != (factureIDs.Count - 1))
                {
                    query5 += " OR ";
                }
                else
                {
                    query5 += ") ";
                }
            }

            
             SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlDataAdapter da = new SqlDataAdapter();

            da.SelectCommand = new SqlCommand();
            da.SelectCommand.Connection = connection;
            // Version rows are filled into the FACTURE table, with columns matched by name.
            da.SelectCommand.CommandText = query;


            // FACUTRE
            da.Fill(dataset.FACTURE);
            if (dataset.FACTURE.Rows.Count == 0)
            {
                // Returning here skips the lines, wares and count, and the partly filled dataset
                // is discarded.
                return null;
            }

            // FACUTRE CONTAINER
            query2 = string.Format(query2, dataset.FACTURE.Rows[0]["FACTURE_LAST_VERSION_ID"].ToString());
            // The placeholder takes FACTURE_LAST_VERSION_ID from the first row only, so when
            // several rows share the maximum version, only that row's lines are read. Quantities
            // are negated, as in the live queries.
            da.SelectCommand.CommandText = query2;
            da.Fill(dataset.FACTURE_CONTAINER);

          

            // WARE
            if (dataset.WARE.Rows.Count == 0)
            {
                // This ware query has no WARE_PRINT_LABEL_BL column, unlike the other two ware
                // queries.
                da.SelectCommand.CommandText = query4;
                da.Fill(dataset.WARE);
            }

            da.SelectCommand.CommandText = query5;
            // The count row goes into FactureLastVersionTotalCount; this query is unguarded and
            // always runs.
            da.Fill(dataset.FactureLastVersionTotalCount);


            return dataset;
        }

        /// <summary>
        /// Turns a global facture id into a number that restarts each business day. The day begins
        /// at Settings.ResetFactureHour. The stored procedure receives that start time, and its
        /// scalar result is taken as the first facture id of the day.
        /// </summary>
        public static int GetDailyFactureId(int FactureID, DateTime factureDateTime)
        {
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);

            SqlCommand cmd = new SqlCommand(@"GET_FIRST_FACTURE_ID_DAILY", connection);
            cmd.CommandType = CommandType.StoredProcedure;
            int firstFactureId = 0;
            try
            {
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    connection.Open();
                }

                // Example with reset hour 6: a facture at 03:00 on day D falls before the reset,
                // so the start becomes 06:00 on day D−1; one at 14:00 keeps 06:00 on day D. An
                // hour outside 0–23 makes this constructor throw, and the general catch below
                // turns that into 0.
                DateTime dt_from = new DateTime(factureDateTime.Year, factureDateTime.Month, factureDateTime.Day, Settings.ResetFactureHour, 0, 0);
                if (factureDateTime.Hour < Settings.ResetFactureHour)
                {
                    dt_from = dt_from.AddDays(-1);
                }
                cmd.Parameters.AddWithValue("@datetime", dt_from);

                // A NULL result makes Convert.ToInt32(DBNull.Value) throw InvalidCastException.
                // When no row comes back the result is null, which Convert turns into 0.
                firstFactureId = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (InvalidCastException)
            {
                // With the first id equal to ResetFactureFirstNumber, the formula below reduces to
                // FactureID itself.
                firstFactureId = Settings.ResetFactureFirstNumber;
            }
            catch
            {
                // Any other failure leaves the first id at 0, so the result is
                // ResetFactureFirstNumber + FactureID.
                firstFactureId = 0;
            }
            finally
            {
                connection.Close();
            }

            // Example: first number 1, day's first id 100 and FactureID 105 give 1 + 105 − 100 =
            // 6.
            return Settings.ResetFactureFirstNumber + FactureID - firstFactureId;
        }

        /// <summary>
        /// Reads the card id and remaining credit for a facture through
        /// GET_PAYOFF_CREDIT_CARD_INFO. Returns false and leaves both ref values unchanged when the
        /// procedure returns no row; otherwise both values are copied from the first row.
        /// </summary>
        public static bool GetPayoffWithCreditCardInfo(int factureId, ref int cardId, ref int remainderCredit)
        {
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            DataTable dataTable = new DataTable();

            SqlDataAdapter adapter = new SqlDataAdapter(@"GET_PAYOFF_CREDIT_CARD_INFO", connection);
            adapter.SelectCommand.CommandType = CommandType.StoredProcedure;

            adapter.SelectCommand.Parameters.AddWithValue("@FACTURE_ID", factureId);
               
            // Fill opens and closes the connection itself. Nothing here is caught, so database
            // errors reach the caller.
            adapter.Fill(dataTable);
            if (dataTable.Rows.Count == 0)
            {
                return false;
            }
            
            // The direct casts need both columns to arrive as int; a NULL or another numeric type
            // throws InvalidCastException.
            cardId = (int)dataTable.Rows[0]["CARD_ID"];
            remainderCredit = (int)dataTable.Rows[0]["CARD_CREDIT_IN"];
            return true;

        }

        /// <summary>
        /// Reports whether any discount card usage row exists for the facture.
        /// </summary>
        public static bool IsDiscountCardUsedForFacture(int factureId)
        {
            bool wasDiscountCardUsed = false;
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);

            SqlCommand cmd = new SqlCommand(@"IF EXISTS 
                                    (
                                         SELECT *
                                         FROM   DISCOUNT_CARD_USAGE dcu
                                         WHERE  dcu.FACTURE_ID = @factureId
                                    )
                                      SELECT 'TRUE'
                                  ELSE
                                      SELECT 'FALSE' ", connection);

            cmd.Parameters.AddWithValue("@factureId", factureId);

            try
            {
                connection.Open();
                // The query always returns the text 'TRUE' or 'FALSE', which bool.Parse reads. Any
                // exception, including a failed connection, yields false. The finally block still
                // closes the connection after either return.
                wasDiscountCardUsed = bool.Parse(cmd.ExecuteScalar().ToString());
                return wasDiscountCardUsed;
            }
            catch
            {
                wasDiscountCardUsed = false;
                return wasDiscountCardUsed;
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Sums the transaction amounts of the facture's card over the usages whose id is lower
        /// than the one picked by TOP 1 for this facture. For a facture with no usages both
        /// subqueries are NULL, no row qualifies, and ISNULL returns 0. If the facture has usages
        /// on two cards, the DISTINCT subquery returns two rows, SQL Server raises an error, and
        /// the method returns 0.
        /// </summary>
        public static int DiscountCardPreviousCreditForFacture(int factureId)
        {
            int result = 0;

            SqlConnection connection = new SqlConnection(Settings.ConnectionString);

            SqlCommand cmd = new SqlCommand(@"SELECT ISNULL(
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

            cmd.Parameters.AddWithValue("@factureId", factureId);

            try
            {
                connection.Open();

                // int.Parse accepts only whole-number text, so a fractional sum such as 12.5
                // throws here and the empty catch leaves the result at 0.
                result = int.Parse(cmd.ExecuteScalar().ToString());
                return result;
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
        /// Sums the facture's usages of every type except Adding, giving 0 when none match. Any
        /// failure also returns 0.
        /// </summary>
        public static int DiscountCardUsedCreditForFacture(int factureId)
        {
            int result = 0;
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);

            SqlCommand cmd = new SqlCommand(@"SELECT ISNULL(SUM(dcu.DISCOUNT_CARD_USAGE_DISCOUNT_TRANSACTION_PRICE_FL), 0)
                                   FROM   DISCOUNT_CARD_USAGE dcu
                                   WHERE  dcu.FACTURE_ID = @factureId
                                          AND dcu.DISCOUNT_CARD_USAGE_TYPE_IN <> @addingType", connection);
            cmd.Parameters.AddWithValue("@factureId", factureId);
            // The enum is cast to int so the parameter compares against the integer type column.
            cmd.Parameters.AddWithValue("@addingType", (int)Helpers.DiscountCardUsageType.Adding);

            try
            {
                connection.Open();

                result = int.Parse(cmd.ExecuteScalar().ToString());
                return result;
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
        /// Returns the amount of the facture's Adding usage. There is no SUM, so when several rows
        /// match, ExecuteScalar takes the first one.
        /// </summary>
        public static int DiscountCardAddedCreditForFacture(int factureId)
        {
            int result = 0;
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);

            SqlCommand cmd = new SqlCommand(@"SELECT ISNULL(dcu.DISCOUNT_CARD_USAGE_DISCOUNT_TRANSACTION_PRICE_FL, 0)
                                   FROM   DISCOUNT_CARD_USAGE dcu
                                   WHERE  dcu.FACTURE_ID = @factureId
                                       AND dcu.DISCOUNT_CARD_USAGE_TYPE_IN = @addingType", connection);
            cmd.Parameters.AddWithValue("@factureId", factureId);
            cmd.Parameters.AddWithValue("@addingType", (int)Helpers.DiscountCardUsageType.Adding);
            try
            {
                connection.Open();

                // With no matching row ExecuteScalar returns null, its ToString throws inside the
                // try, and the method returns 0.
                result = int.Parse(cmd.ExecuteScalar().ToString());
                return result;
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
        /// Looks up the in-charge name stored for the given id.
        /// </summary>
        public static string GetGarconName(int garconId)
        {
            string result = "";

            string query = @"
                SELECT fi.FACTURE_INCHARGE_NAME_VC
                FROM FACTURE_INCHARGE fi
                WHERE fi.FACTURE_INCHARGE_ID = @GarconId
            ";

            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlCommand cmd = new SqlCommand(query, connection);
            cmd.Parameters.AddWithValue("@GarconId", garconId);
            // Opening and executing happen outside the try, so connection or query errors reach
            // the caller.
            connection.Open();
            object o = cmd.ExecuteScalar();
            connection.Close();

            try
            {
                // A missing row makes o null, and the throw is swallowed, leaving ""; a NULL name
                // arrives as DBNull, whose ToString is also "".
                result = o.ToString();
            }
            catch { }

            return result;
        }

        /// <summary>
        /// Joins the numbers with commas and no spaces, putting a comma after every item except the
        /// last. [7, 9, 12] gives "7,9,12", and an empty list gives "".
        /// </summary>
        private static string getCommaSeparatedNumbers(System.Collections.Generic.List<int> numbers)
        {
            string strNumbers = "";
            for(int i = 0; i< numbers.Count; i++)
            {
                if(i == (numbers.Count -1))
                {
                    strNumbers += numbers[i].ToString();
                }
                else
                {
                    strNumbers += numbers[i].ToString() + ",";
                }
            }

            return strNumbers;
        }
    }
}
