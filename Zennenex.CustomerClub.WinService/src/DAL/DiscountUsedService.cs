/*
 * Reads and deletes queued discount-usage messages in the local CustomerClubMessage table for the
 * service's sync loop. GetDiscountUsedInfo returns up to five pending rows, and
 * DeleteDiscountMessage removes one row after the server has accepted it. A row therefore keeps
 * being sent each cycle until its deletion succeeds. Each call opens its own connection and closes
 * it in finally.
 */
using Zennenex.CustomerClub.WinService.DTO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using Zennenex.Infrastructure.Encryption;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.Utility;

namespace Zennenex.CustomerClub.WinService.DAL
{
    public static class DiscountUsedService
    {
       public static List<DiscountUsedViewModel> GetDiscountUsedInfo()
        {
           List<DiscountUsedViewModel> result = new List<DiscountUsedViewModel>();

            var connection = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {

                if (connection.State != ConnectionState.Open) connection.Open();

                // top 5 limits each sync cycle to five rows, and the rest wait for later cycles.
                // Only rows with ForeignId 0, MessageTypeId 206 and non-null ExtraInformation
                // qualify.
                var sql = @"select top 5 Id, ExtraInformation from CustomerClubMessage
	where ForeignId = 0 and
	      MessageTypeId = 206 and
		  ExtraInformation is not null
";
                var command = new SqlCommand(sql, connection);
                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Column 0 is the row id the caller later passes for deletion. Column 1 is the
                    // raw payload that the caller splits into fields.
                    result.Add(new DiscountUsedViewModel()
                    {
                        Id = Convert.ToInt32(reader[0]),
                        Info = reader[1].ToString(),
                    });
                }

             
                reader.Close();

                return result;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                connection.Close();
            }

        }

       public static void DeleteDiscountMessage(int discountId)
       {
           var connection = new SqlConnection(ConnectionStringHelper.ConnectionString);
           try
           {
               // The query filters on MessageTypeId as well as Id, so an id that belongs to
               // another message type deletes nothing.
               string sql = @"
delete from CustomerClubMessage
where 
	  MessageTypeId = 206 and 
      Id = @discountId
";
               var command = new SqlCommand(sql, connection);
               command.Parameters.AddWithValue("@discountId", discountId);
               if (connection.State != ConnectionState.Open) connection.Open();

               command.ExecuteNonQuery();
           }
           catch (Exception e)
           {
               throw;
           }
           finally
           {
               connection.Close();
           }
       }
    }
}
