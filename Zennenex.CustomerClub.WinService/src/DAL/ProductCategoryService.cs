/*
 * Reads the complete list of product categories and clears category messages from the queue.
 * GetProductCategories loads every row returned by a stored procedure into id, name and
 * row-version objects, with no id filter. DeleteProductCategoryMessages removes type-102 message
 * rows whose ForeignId matches a category still present in WARE_CATEGORY. Each method opens its
 * own connection and closes it in finally.
 */
namespace Zennenex.CustomerClub.WinService.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Zennenex.CustomerClub.WinService.DTO;

    public static class ProductCategoryService
    {
        public static List<AllProductCategorySyncDto> GetProductCategories()
        {
            var result = new List<AllProductCategorySyncDto>();

            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                var com = new SqlCommand
                {
                    CommandText = "CustomerClubFetchAllProductCategory",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };
                var read = com.ExecuteReader();
                while (read.Read())
                {
                    // A null Id reads as 0, and RowVersion stays null unless the column holds
                    // bytes.
                    result.Add(new AllProductCategorySyncDto
                    {
                        Id =
                            read["Id"] == DBNull.Value
                                ? 0
                                : Convert.ToInt32(read["Id"]),
                        Name =
                            read["Name"] == DBNull.Value
                                ? null
                                : Convert.ToString(read["Name"]),
                        RowVersion =
                            read["RowVersion"] == DBNull.Value
                                ? null
                                : read["RowVersion"] as byte[]
                    });
                }
                return result;
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                conn.Close();
            }

        }


        /// <summary>
        /// The inner join limits the delete to messages whose ForeignId still names a WARE_CATEGORY
        /// row. Type-102 messages pointing at categories that are not present stay in place. Unlike
        /// the invoice message cleanup, no age limit applies here.
        /// </summary>
        public static void DeleteProductCategoryMessages()
        {
            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                var sqlstr = @"
delete ccm 
	from CustomerClubMessage ccm  inner join WARE_CATEGORY wc on wc.WARE_CATEGORY_ID = ccm.ForeignId
		                                                         and ccm.MessageTypeId = 102";
                var com = new SqlCommand(sqlstr, conn);
                if (conn.State != ConnectionState.Open) conn.Open();
                com.ExecuteNonQuery();
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                conn.Close();
            }

        }
    }
}
