/*
 * Gathers one batch of invoice data to send and clears the queued messages for sent invoices.
 * GetInvoiceWrapper asks a stored procedure which invoice ids are ready. It loads those invoices
 * as flat rows and regroups them into invoices with detail lists. It then collects the distinct
 * account, user and product ids those invoices mention and loads each set with its own stored
 * procedure, with products nested under their categories. Every query opens its own connection
 * from ConnectionStringHelper and closes it in a finally block, so no connection is shared between
 * calls.
 */
namespace Zennenex.CustomerClub.WinService.DAL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using Zennenex.CustomerClub.WinService.DTO;


    /// <summary>
    /// Stateless: every method builds its own connection and command, and nothing is kept between
    /// calls.
    /// </summary>
    public static class InvoiceService
    {

        /// <summary>
        /// Deletes message rows of type 501 whose ForeignId is one of the given invoice ids. The
        /// same statement also deletes any type-501 row created at or before ten days ago by the
        /// server clock, whichever invoice it belongs to. The ids are joined with commas into the
        /// IN list, so ids 7 and 9 give ForeignId in (7,9). An empty sequence gives in (), which
        /// SQL Server rejects as a syntax error.
        /// </summary>
        public static void DeleteInvoiceMessages(IEnumerable<int> invoiceIds)
        {
            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                var ids = string.Join(",", invoiceIds);
                var sqlstr = $@"
delete from CustomerClubMessage
where MessageTypeId = 501 
      and (ForeignId in ({ids}) or CreatedOn <= DATEADD(day, -10 ,getdate()))";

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
                // Runs whether or not the delete threw, so the connection is always released.
                conn.Close();
            }

        }
        /// <summary>
        /// Returns null rather than an empty wrapper when nothing is sendable, so callers must
        /// check for null. Otherwise it runs four more queries in a fixed order. Invoices must load
        /// first because the account, user and product id lists are all taken from them.
        /// </summary>
        public static InvoiceSyncWrapper GetInvoiceWrapper()
        {
            InvoiceSyncWrapper result = new InvoiceSyncWrapper();

            var ids = GetSendableInvoices();
            // GetSendableInvoices always returns a list, so only the zero-count branch can fire
            // from here.
            if (ids == null || ids.Count == 0 )
            {
                return null;
            }

            result.InvoiceSyncDtos = GetInvoiceDtos(ids);
            // A null AccountId becomes 0 through GetValueOrDefault, so invoices without an account
            // add 0 to the lookup. For example, accounts 3, null and 3 give the distinct ids 3 and
            // 0.
            result.AccountSyncDtos = GetAccountDtos(result.InvoiceSyncDtos.Select(s => s.AccountId.GetValueOrDefault()).Distinct());
            // Same rule as accounts: invoices with no UserId contribute a 0 to the user id list.
            result.UserSyncDtos = GetUserDtos(result.InvoiceSyncDtos.Select(s => s.UserId.GetValueOrDefault()).Distinct());
            // Product ids are flattened from every detail line of every invoice. Details for
            // products 5 and 8 on one invoice and 5 again on another give 5 and 8. These ids load
            // categories, with their products nested inside.
            result.ProductCategorySyncDtos = GetProductCategoryDtos(result.InvoiceSyncDtos.SelectMany(s => s.InvoiceDetailDtos.Select(d => d.ProductId.GetValueOrDefault())).Distinct());

            return result;
        }

        /// <summary>
        /// A null ForeignId is added as 0 instead of being skipped, so the list has one entry per
        /// returned row.
        /// </summary>
        private static List<int> GetSendableInvoices()
        {
            var result = new List<int>();

            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                SqlCommand com = new SqlCommand
                {
                    CommandText = "CustomerClubFetchSendableInvoice",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };
                var read = com.ExecuteReader();
                while (read.Read())
                {
                    result.Add(read["ForeignId"] == DBNull.Value ? 0 : Convert.ToInt32(read["ForeignId"]));
                    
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
        /// Each returned row carries an invoice's header columns together with one detail line's
        /// Price, ExtraPrice, Quantity and ProductId. Rows that share an Id are regrouped into a
        /// single invoice by ConvertToInvoiceDto. The ids go to the procedure as one
        /// comma-separated string, such as "12,15".
        /// </summary>
        private static List<InvoiceSyncDto> GetInvoiceDtos(IEnumerable<int> ids)
        {
            List<InvoiceAndDetailSyncDto> list = new List<InvoiceAndDetailSyncDto>();

            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                SqlCommand com = new SqlCommand
                {
                    CommandText = "CustomerClubFetchInvoice",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };
                com.Parameters.AddWithValue("@invoiceIds", string.Join(",", ids));
                var read = com.ExecuteReader();
                while (read.Read())
                {
                    list.Add(new InvoiceAndDetailSyncDto()
                    {
                        Id = Convert.ToInt32(read["Id"]),
                        AccountId = read["AccountId"] == DBNull.Value ? (int?)null : Convert.ToInt32(read["AccountId"]),
                        Discount = read["Discount"] == DBNull.Value ? (int?)null : Convert.ToInt32(read["Discount"]),
                        ServiceTypeId = read["ServiceTypeId"] == DBNull.Value ? (byte?)null : Convert.ToByte(read["ServiceTypeId"]),
                        UserId = read["UserId"] == DBNull.Value ? (int?)null : Convert.ToInt32(read["UserId"]),
                        CreatedOn = read["CreatedOn"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(read["CreatedOn"]),
                        TotalPrice = read["TotalPrice"] == DBNull.Value ? (int?)null : Convert.ToInt32(read["TotalPrice"]),
                        IsPaid = read["IsPaid"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(read["IsPaid"]),
                        IsDeleted = read["IsDeleted"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(read["IsDeleted"]),
                        GarconName = read["GarconName"] == DBNull.Value ? null : Convert.ToString(read["GarconName"]),
                        OutputName = read["OutputName"] == DBNull.Value ? null : Convert.ToString(read["OutputName"]),
                        Price = read["Price"] == DBNull.Value ? (int?)null : Convert.ToInt32(read["Price"]),
                        ExtraPrice = read["ExtraPrice"] == DBNull.Value ? (int?)null : Convert.ToInt32(read["ExtraPrice"]),
                        Quantity = read["Quantity"] == DBNull.Value ? (double?)null : Convert.ToDouble(read["Quantity"]),
                        ProductId = read["ProductId"] == DBNull.Value ? (int?)null : Convert.ToInt32(read["ProductId"])
                    });


                }
                // Regrouping happens inside the try, before finally closes the connection.
                return ConvertToInvoiceDto(list);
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
        /// Distinct on the anonymous type compares all eleven header fields by value, so repeated
        /// rows for one invoice collapse into a single entry. If two rows share an Id but differ in
        /// any header field, two InvoiceSyncDto objects with that Id result. Each of them gets
        /// every detail line for that Id.
        /// </summary>
        private static List<InvoiceSyncDto> ConvertToInvoiceDto(List<InvoiceAndDetailSyncDto> invoiceAndDetailDtos)
        {
            List<InvoiceSyncDto> invoiceSyncDtos = new List<InvoiceSyncDto>();
            var invoices = invoiceAndDetailDtos.Select(f => new
            {
                f.Id,
                f.AccountId,
                f.Discount,
                f.ServiceTypeId,
                f.UserId,
                f.CreatedOn,
                f.IsPaid,
                f.IsDeleted,
                f.GarconName,
                f.OutputName,
                f.TotalPrice
            }).Distinct();
            foreach (var invoice in invoices)
            {
                // Details are found by scanning the whole row list again for each invoice, so the
                // work grows with the number of invoices times the number of rows.
                invoiceSyncDtos.Add(new InvoiceSyncDto()
                {
                    Id = invoice.Id,
                    AccountId = invoice.AccountId,
                    Discount = invoice.Discount,
                    ServiceTypeId = invoice.ServiceTypeId,
                    UserId = invoice.UserId,
                    CreatedOn = invoice.CreatedOn,
                    TotalPrice = invoice.TotalPrice,
                    IsPaid = invoice.IsPaid,
                    IsDeleted = invoice.IsDeleted,
                    GarconName = invoice.GarconName,
                    OutputName = invoice.OutputName,
                    InvoiceDetailDtos = ConvertToInvoiceDetailDto(invoiceAndDetailDtos, invoice.Id)
                });
            }
            return invoiceSyncDtos;
        }

        /// <summary>
        /// Makes one detail for each row with the given Id and copies only the four line columns. A
        /// row whose line columns are null still yields a detail, with null values. Because callers
        /// pass an Id taken from these rows, the result always has at least one entry.
        /// </summary>
        private static List<InvoiceDetailSyncDto> ConvertToInvoiceDetailDto(List<InvoiceAndDetailSyncDto> invoiceAndDetailDtos, int invoiceId)
        {
            List<InvoiceDetailSyncDto> invoiceSyncDtos = new List<InvoiceDetailSyncDto>();
            var invoices = invoiceAndDetailDtos.Where(f => f.Id == invoiceId);
            foreach (var invoice in invoices)
            {
                invoiceSyncDtos.Add(new InvoiceDetailSyncDto()
                {
                    Price = invoice.Price,
                    ExtraPrice = invoice.ExtraPrice,
                    Quantity = invoice.Quantity,
                    ProductId = invoice.ProductId
                });
            }
            return invoiceSyncDtos;
        }

        private static List<AccountSyncDto> GetAccountDtos(IEnumerable<int> ids)
        {
            var result = new List<AccountSyncDto>();

            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                SqlCommand com = new SqlCommand
                {
                    CommandText = "CustomerClubFetchAccount",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };
                com.Parameters.AddWithValue("@memberIds", string.Join(",", ids));
                var read = com.ExecuteReader();
                while (read.Read())
                {
                    result.Add(new AccountSyncDto()
                    {
                        Id = Convert.ToInt32(read["Id"]),
                        Name = read["Name"] == DBNull.Value ? null : Convert.ToString(read["Name"]),
                        Address = read["Address"] == DBNull.Value ? null : Convert.ToString(read["Address"]),
                        Phone = read["Phone"] == DBNull.Value ? null : Convert.ToString(read["Phone"]),
                        Sex = (read["Sex"] != DBNull.Value) && Convert.ToBoolean(read["Sex"])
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

        private static List<RegionSyncDto> GetRegionDtos(IEnumerable<int> ids)
        {
            var result = new List<RegionSyncDto>();

            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                SqlCommand com = new SqlCommand
                {
                    CommandText = "CustomerClubFetchRegion",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };

                com.Parameters.AddWithValue("@regionIds", string.Join(",", ids));
                var read = com.ExecuteReader();
                while (read.Read())
                {
                    result.Add(new RegionSyncDto
                    {
                        Id = read["Id"] == DBNull.Value ? 0 : Convert.ToInt32(read["Id"]),
                        Name = read["Name"] == DBNull.Value ? null : Convert.ToString(read["Name"]),
                        RowVersion = read["RowVersion"] == DBNull.Value ? null : read["RowVersion"] as byte[]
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

        private static List<UserSyncDto> GetUserDtos(IEnumerable<int> ids)
        {
            var result = new List<UserSyncDto>();

            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                SqlCommand com = new SqlCommand
                {
                    CommandText = "CustomerClubFetchUser",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };

                com.Parameters.AddWithValue("@userIds", string.Join(",", ids));
                var read = com.ExecuteReader();
                while (read.Read())
                {
                    result.Add(new UserSyncDto()
                    {
                        Id = read["Id"] == DBNull.Value ? 0 : Convert.ToInt32(read["Id"]),
                        Name = read["Name"] == DBNull.Value ? null : Convert.ToString(read["Name"]),
                        RowVersion = read["RowVersion"] == DBNull.Value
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
        /// Each returned row is one product and repeats its category's id, name and row version.
        /// ProductID and ProductCategoryId are read without DBNull checks, so a null in either
        /// throws. Rows are grouped into categories before the connection closes.
        /// </summary>
        private static List<ProductCategorySyncDto> GetProductCategoryDtos(IEnumerable<int> ids)
        {
            var result = new List<ProductAndCategorySyncDto>();

            var conn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open) conn.Open();
                SqlCommand com = new SqlCommand
                {
                    CommandText = "CustomerClubFetchProductCategory",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };

                com.Parameters.AddWithValue("@wareIds", string.Join(",", ids));
                var read = com.ExecuteReader();
                while (read.Read())
                {
                    result.Add(new ProductAndCategorySyncDto()
                    {
                        ProductID = Convert.ToInt32(read["ProductID"]),
                        ProductName = read["ProductName"] == DBNull.Value ? null : Convert.ToString(read["ProductName"]),
                        RowVersion = read["RowVersion"] == DBNull.Value
                        ? null : read["RowVersion"] as byte[],
                        ProductCategoryId = Convert.ToInt32(read["ProductCategoryId"]),
                        ProductCategoryName =
                            read["ProductCategoryName"] == DBNull.Value
                            ? null
                            : Convert.ToString(read["ProductCategoryName"]),
                        ProductCategoryRowRevision =
                            read["ProductCategoryRowRevision"] == DBNull.Value
                            ? null
                            : read["ProductCategoryRowRevision"] as byte[]
                    });
                }
                return ConvertToProductCategoryDto(result);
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
        /// Groups by the pair of category id and name. Rows (product 1, category 2, Drinks),
        /// (product 4, category 2, Drinks) and (product 7, category 3, Food) give category 2 with
        /// products 1 and 4, and category 3 with product 7. Row versions are left out of the key,
        /// because byte arrays compare by reference and separately read arrays would keep every row
        /// apart.
        /// </summary>
        private static List<ProductCategorySyncDto> ConvertToProductCategoryDto(List<ProductAndCategorySyncDto> productAndCategoryDto)
        {
            List<ProductCategorySyncDto> productCategorySyncDtos = new List<ProductCategorySyncDto>();
            var categories = productAndCategoryDto.Select(f => new
            {
                f.ProductCategoryId,
                f.ProductCategoryName
            }).Distinct();
            foreach (var category in categories)
            {
                productCategorySyncDtos.Add(new ProductCategorySyncDto()
                {
                    Id = category.ProductCategoryId,
                    Name = category.ProductCategoryName,
                    RowVersion = productAndCategoryDto.FirstOrDefault(c => c.ProductCategoryId == category.ProductCategoryId)?.ProductCategoryRowRevision,
                    ProductDtos = ConvertToProductDto(productAndCategoryDto, category.ProductCategoryId)
                });
            }
            return productCategorySyncDtos;
        }

        /// <summary>
        /// Matches on category id alone. If one id arrives with two different names, each of the
        /// two category entries receives the products of both.
        /// </summary>
        private static List<ProductSyncDto> ConvertToProductDto(List<ProductAndCategorySyncDto> productAndCategoryDto, int productCategoryId)
        {
            List<ProductSyncDto> productSyncDtos = new List<ProductSyncDto>();
            var products = productAndCategoryDto.Where(f => f.ProductCategoryId == productCategoryId);
            foreach (var product in products)
            {
                productSyncDtos.Add(new ProductSyncDto()
                {
                    Id = product.ProductID,
                    Name = product.ProductName,
                    RowVersion = product.RowVersion
                });
            }
            return productSyncDtos;
        }

    }
}
