/*
 * Loads members (Id, Name) from the MEMBER table, sorted by name, through the inherited GetData.
 */
using Garnono.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;


namespace Garnono.DataTier.DataService.Zennenex
{
    public class MemberDataService : BaseDataService
    {
        public IEnumerable<Member> GetMembers()
        {
            return GetData(Connection.ZennenexDatabaseName, query.Value, converter);
        }

        static readonly Lazy<string> query = new Lazy<string>(
            () =>
            {
                // The columns are aliased to Id and Name, which are the names the converter reads,
                // so renaming either alias means changing the converter too.
                return @"SELECT MEMBER_ID AS Id,
                      MEMBER_NAME_VC AS Name
                      FROM " + Connection.ZennenexDatabaseName+ @".dbo.MEMBER
                      ORDER BY MEMBER_NAME_VC";
            }
            );

        Member converter(IDataReader reader)
        {
            var item = new Member();
            item.Id = Convert.ToInt32(reader["Id"]);
            item.Name = reader["Name"].ToString();

            return item;
        }
    }
}
