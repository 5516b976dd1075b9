/*
 * Reads every row of the Branches table into Branch objects, each with a settings collection
 * holding one value per branch setting kind. The query lists Id and Name, then the column names
 * from GetBranchEnumNames. The converter fills settings from column 2 onward in the order of
 * GetBranchEnumValues, so both lists must keep the same order and length.
 */
using Garnono.Core;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace Garnono.DataTier.DataService.Zennenex
{
    public class BranchDataService : BaseDataService
    {
        public IEnumerable<Branch> GetBranches()
        {
            
            return GetData(Connection.ZennenexDatabaseName, query.Value, converter);
        }

        /// <summary>
        /// The query is built lazily on the first GetBranches call and reused afterwards.
        /// </summary>
        static Lazy<string> query = new Lazy<string>(
            () =>
            {
                return "SELECT " + getColumnsCSV() + " FROM " + Connection.ZennenexDatabaseName +  ".dbo.Branches";
            }
            );

        private static string getColumnsCSV()
        {
            return "Id, Name, " + string.Join(", ", 
                SettingItemKindHelper.GetBranchEnumNames()
                ); 
        }

        Branch converter(IDataReader reader)
        {
            var item = new Branch();
            item.Id = Convert.ToInt32(reader[0]);
            item.Name = reader[1].ToString();

            item.BranchSettings = SettingItemCollection.CreateBranchSettings();
            int index = 2;
            foreach(var enu in SettingItemKindHelper.GetBranchEnumValues().ToArray())
            {
                item.BranchSettings[enu] = reader[index];
                index += 1;
            }

            return item;
        }
    }
}
