/*
 * Calculates facture prices, stores them through stored procedures and reads them back from SQL
 * Server. All settings are static and shared by every caller: ConnectionString is used by each
 * database method, and the IsAccounting and rounding settings affect only the in-memory
 * calculation. Write methods run one stored procedure per call on a new connection that is closed
 * in finally. The DataRow overload sums ware and description prices, applies service, delivery,
 * damping and tax percentages with integer arithmetic, then rounds the total. The int overload
 * returns figures already stored on the FACTURE row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace FacturePrices
{
    public static class FacturePricesControler
    {
        #region Properties

        /// <summary>
        /// When true, the in-memory calculation leaves out the extra payment.
        /// </summary>
        public static bool IsAccounting { get; set; }
        public static string ConnectionString { get; set; }
        /// <summary>
        /// Rounding applies only when this is true and RoundFacturePriceTo is not 1; the step
        /// itself is RoundFacturePriceTo.
        /// </summary>
        public static bool RoundFacturePrice { get; set; }
        public static int RoundFacturePriceTo { get; set; }
        /// <summary>
        /// 0 rounds to the nearest step, -1 rounds down and 1 rounds up; any other value applies no
        /// rounding.
        /// </summary>
        public static int RoundFacturePriceType { get; set; }

        #endregion

        #region Write Price

        #region Classical

        /// <summary>
        /// Runs UPDATE_FACTURE_ROW_PRICE for a single facture and returns nothing. Any failure is
        /// rethrown as a plain Exception that carries only the original message, so callers cannot
        /// catch SqlException here.
        /// </summary>
        public static void SetFacturePrice(int factureId)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "UPDATE_FACTURE_ROW_PRICE";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(ConnectionString);
            cmd.Parameters.AddWithValue("@factureId", factureId);

            try
            {
                // The connection was created just above, so it is always closed at this point and
                // Open always runs.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on both success and failure, so each call releases its connection before
                // returning or throwing.
                cmd.Connection.Close();
            }
        }

        #endregion Classical

        #region Add Price

        /// <summary>
        /// First of five single-procedure steps whose procedure names carry the prefixes 01 to 05.
        /// Nothing in this class chains them or enforces an order, so a caller must invoke each one
        /// itself.
        /// </summary>
        public static void SetFactureBasePriceInfo(int factureId)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FacturePrices01SetFactureBasePriceInfo";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(ConnectionString);
            cmd.Parameters.AddWithValue("@FactureId", factureId);

            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Same pattern as the base-price step, but runs the service-tax procedure for the facture.
        /// </summary>
        public static void SetFactureServiceTaxInfo(int factureId)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FacturePrices02SetFactureServiceTaxInfo";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(ConnectionString);
            cmd.Parameters.AddWithValue("@FactureId", factureId);

            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the discount procedure. Its results are read back later through the
        /// FACTURE_DAMPING_PRICE_IN column.
        /// </summary>
        public static void SetFactureDiscountInfo(int factureId)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FacturePrices03SetFactureDiscountInfo";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(ConnectionString);
            cmd.Parameters.AddWithValue("@FactureId", factureId);

            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the tax procedure for the given facture id.
        /// </summary>
        public static void SetFactureTaxInfo(int factureId)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FacturePrices04SetFactureTaxInfo";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(ConnectionString);
            cmd.Parameters.AddWithValue("@FactureId", factureId);

            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Runs the rounding procedure. It is separate from getRoundAmount, which only does the
        /// in-memory calculation.
        /// </summary>
        public static void SetFactureRoundPriceInfo(int factureId)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "FacturePrices05SetFactureRoundPriceInfo";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(ConnectionString);
            cmd.Parameters.AddWithValue("@FactureId", factureId);

            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }

        #endregion Add Price

        #endregion Write Price

        #region Read Price

        /// <summary>
        /// Returns the stored figures, not a fresh calculation, so the static rounding settings
        /// have no effect here.
        /// </summary>
        public static FacturePrices GetFacturePrices(int factureId)
        {
            return getStandardFacturePrices(factureId);
        }

        /// <summary>
        /// Calculates prices in memory from already loaded rows without touching the database.
        /// Container rows are filtered by FACTURE_ID, and description rows are matched by
        /// FACTURE_CONTAINER_ID, so whole tables can be passed in. Example: ware 1000, description
        /// 200 and extra 0 give a sum of 1200. Service 10 gives 120 and delivery is 80. Damping 5
        /// gives (1200+120+80)*5/100 = 70. Tax 9 gives 1330*9/100 = 119, for a total of 1449, which
        /// rounds to 1400 with a step of 100 and type 0.
        /// </summary>
        public static FacturePrices GetFacturePrices(
            DataRow facureRow,
            DataRow[] factureContainer,
            DataRow[] factureContainerDescription)
        {
            // A missing facture row yields null rather than a zero-price result.
            if (facureRow == null)
            {
                return null;
            }

            int wareTotalPrice = 0;
            int descriptionTotalPrice = 0;

            int factureId = (int)facureRow["FACTURE_ID"];

            // Each percentage and amount column treats DBNull as 0, so a missing setting adds
            // nothing.
            int factureServiceTaxIn = facureRow["FACTURE_SERVICE_TAX_IN"] != DBNull.Value ?
                (int)facureRow["FACTURE_SERVICE_TAX_IN"] : 0;

            int factureDampingIn = facureRow["FACTURE_DAMPING_IN"] != DBNull.Value ?
              (int)facureRow["FACTURE_DAMPING_IN"] : 0;

            int factureDampingPriceIn = facureRow["FACTURE_DAMPING_PRICE_IN"] != DBNull.Value ?
              (int)facureRow["FACTURE_DAMPING_PRICE_IN"] : 0;

            int factureTaxIn = facureRow["FACTURE_TAX_IN"] != DBNull.Value ?
               (int)facureRow["FACTURE_TAX_IN"] : 0;

            int factureContainerId;
            float wareQuantity;

            for (int i = 0; i < factureContainer.Length; i++)
            {
                if ((int)factureContainer[i]["FACTURE_ID"] == factureId)
                {
                    try
                    {
                        // Quantity is read as text and parsed, and anything unparsable counts as
                        // quantity 0, which zeroes this row's ware and description prices.
                        wareQuantity = float.Parse(factureContainer[i]["FACTURE_CONTAINER_WARE_QUANTITY_VC"].ToString());
                    }
                    catch
                    {
                        wareQuantity = 0;
                    }

                    try
                    {
                        // Each row is truncated to an int separately. With quantity 1.5 and price
                        // 333, the row adds 499, not 499.5.
                        wareTotalPrice += (int)(wareQuantity * (int)factureContainer[i]["FACTURE_CONTAINER_WARE_PRICE_IN"]);
                    }
                    catch
                    {
                        
                    }

                    // Each description price is scaled by its container row's ware quantity, so a
                    // description priced 100 on a row with quantity 3 adds 300.
                    factureContainerId = (int)factureContainer[i]["FACTURE_CONTAINER_ID"];
                    for (int j = 0; j < factureContainerDescription.Length; j++ )
                    {
                        if((int)factureContainerDescription[j]["FACTURE_CONTAINER_ID"] == factureContainerId)
                        {
                            try
                            {
                                // A cast failure, for example on DBNull, is swallowed, and that
                                // description is skipped.
                                descriptionTotalPrice += (int)(wareQuantity * (int)factureContainerDescription[j]["DESCRIPTION_PRICE_IN"]);
                            }
                            catch
                            {

                            }
                        }
                    }
                }
            }

            int extraPaymentPrice = 0;

            if (!IsAccounting)
            {
                extraPaymentPrice = facureRow["FACTURE_EXTRA_PAYMENT_IN"] != DBNull.Value ?
                (int)facureRow["FACTURE_EXTRA_PAYMENT_IN"] : 0;
            }

            int factureSumPrice = wareTotalPrice + descriptionTotalPrice + extraPaymentPrice;
            // Integer division truncates: a sum of 1234 at 10 percent gives 123.
            int factureServicePrice = (factureSumPrice * factureServiceTaxIn) / 100;
            int deliveryPaymentPrice = facureRow["FACTURE_DELIVERY_PAYMENT_IN"] != DBNull.Value ?
                (int)facureRow["FACTURE_DELIVERY_PAYMENT_IN"] : 0;

            int factureDampingPrice;

            // A non-zero damping percentage takes precedence; the fixed damping amount is used
            // only when the percentage is 0.
            if (factureDampingIn != 0)
            {
                factureDampingPrice =  ((factureSumPrice + factureServicePrice + deliveryPaymentPrice) * factureDampingIn) / 100;
            }
            else
            {
                factureDampingPrice = factureDampingPriceIn;
            }

            // Tax is charged on the subtotal after damping, including service and delivery.
            int factureTax = ((factureSumPrice + factureServicePrice + deliveryPaymentPrice - factureDampingPrice) * factureTaxIn) / 100;
            int factureTotalPrice = factureSumPrice + factureServicePrice + deliveryPaymentPrice - factureDampingPrice + factureTax;
            
            int factureRoundedAmount = getRoundAmount(factureTotalPrice);

            // The total returned includes the rounding adjustment, and the adjustment itself is
            // also returned separately.
            int factureTotalPriceReal = factureTotalPrice + factureRoundedAmount;
            return new FacturePrices(
                wareTotalPrice, 
                descriptionTotalPrice, 
                extraPaymentPrice, 
                factureServicePrice, 
                deliveryPaymentPrice, 
                factureDampingPrice, 
                factureTax, 
                factureTotalPriceReal,
                factureRoundedAmount);
        }

        /// <summary>
        /// Returns the signed amount to add to the total to reach the rounded value, or 0 when
        /// rounding is off. Example with step 100 and total 1234: type 0 gives -34, type -1 gives
        /// -34 and type 1 gives +66.
        /// </summary>
        private static int getRoundAmount(int factureTotalPriceReal)
        {
            if (!RoundFacturePrice || RoundFacturePriceTo == 1)
            {
                return 0;
            }

            int factureTotalPriceRounded = 0;

            switch (RoundFacturePriceType)
            {
                case 0:
                    // Math.Round uses banker's rounding by default, so exact halves go to the even
                    // multiple: 1250 with step 100 gives 12.5, which becomes 12, so the result is
                    // 1200.
                    factureTotalPriceRounded = ((int)Math.Round((double)factureTotalPriceReal / (double)RoundFacturePriceTo, 0)) * RoundFacturePriceTo;
                    break;
                case -1:
                    // An exact multiple is kept unchanged. Otherwise the total is shifted down by
                    // half a step before rounding: 1290 gives (1290-50)/100 = 12.4, so the result
                    // is 1200.
                    if (factureTotalPriceReal % RoundFacturePriceTo == 0)
                    {
                        factureTotalPriceRounded = factureTotalPriceReal;
                    }
                    else
                    {
                        // RoundFacturePriceTo / 2 is integer division, so for an odd step such as
                        // 5 the shift is 2.
                        factureTotalPriceRounded =
                            ((int)Math.Round(
                            ((double)factureTotalPriceReal - (double)(RoundFacturePriceTo / 2)) / RoundFacturePriceTo, 0) * RoundFacturePriceTo); 
                    }
                    break;
                case 1:
                    // Exact multiples stay unchanged. Otherwise the total is shifted up by half a
                    // step: 1201 gives (1201+50)/100 = 12.51, so the result is 1300.
                    if (factureTotalPriceReal % RoundFacturePriceTo == 0)
                    {
                        factureTotalPriceRounded = factureTotalPriceReal;
                    }
                    else
                    {
                        factureTotalPriceRounded =
                           ((int)Math.Round(
                           ((double)factureTotalPriceReal + (double)(RoundFacturePriceTo / 2)) / RoundFacturePriceTo, 0)) * RoundFacturePriceTo;
                    }
                    break;
                default:
                    factureTotalPriceRounded = factureTotalPriceReal;
                    break;
            }

            return factureTotalPriceRounded - factureTotalPriceReal;
        }

        /// <summary>
        /// Reads the nine stored price columns of one FACTURE row by id and returns null when no
        /// row matches. Each column is cast straight to int, so a DBNull value throws
        /// InvalidCastException after the connection has been closed.
        /// </summary>
        private static FacturePrices getStandardFacturePrices(int factureId)
        {
            #region SELECT Command

            SqlCommand cmd = new SqlCommand(
                @"SELECT       
                                       f.FACTURE_WARE_TOTAL_PRICE_IN,
                                       f.FACTURE_DESCRIPTIION_TOTAL_PRICE_IN,       
                                       f.FACTURE_EXTRA_PAYMENT_IN,
                                       f.FACTURE_SERVICE_TAX_PRICE_IN,
                                       f.FACTURE_DELIVERY_PAYMENT_IN,
                                       f.FACTURE_DAMPING_PRICE_IN, 
                                       f.FACTURE_TAX_PRICE_IN,
                                       f.FACTURE_TOTAL_PRICE_IN,
                                       f.FACTURE_PRICE_ROUND_AMOUNT_IN
                                FROM   FACTURE f
                                WHERE f.FACTURE_ID = @factureId
                                ",
                new SqlConnection(ConnectionString));

            cmd.Parameters.AddWithValue("@factureId", factureId);
            

            // The adapter uses the command's connection. It is opened explicitly inside the try so
            // that any failure is rewrapped like the write methods.
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            DataTable FacturePricesTable = new DataTable();
            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                    cmd.Connection.Open();
                adapter.Fill(FacturePricesTable);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }

            // Only the first row is read; FACTURE_ID is expected to select at most one row.
            if (FacturePricesTable.Rows.Count == 0)
            {
                return null;
            }

            return new FacturePrices(
                (int)FacturePricesTable.Rows[0]["FACTURE_WARE_TOTAL_PRICE_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_DESCRIPTIION_TOTAL_PRICE_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_EXTRA_PAYMENT_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_SERVICE_TAX_PRICE_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_DELIVERY_PAYMENT_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_DAMPING_PRICE_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_TAX_PRICE_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_TOTAL_PRICE_IN"],
                (int)FacturePricesTable.Rows[0]["FACTURE_PRICE_ROUND_AMOUNT_IN"]);

            #endregion SELECT Command

        }

        #endregion Read Price

    }
}
