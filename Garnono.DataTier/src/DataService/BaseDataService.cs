/*
 * Runs a query against a named database and turns each result row into a typed object. GetData
 * opens a Connection, adds each name/value pair as a command parameter, and passes every row in
 * read order to the caller's convertor. It disposes the reader and connection before returning the
 * collected list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Garnono.DataTier.DataService
{
    public abstract class BaseDataService
    {
        protected List<T> GetData<T>(string database, string query, Func<IDataReader, T> convertor,
            params KeyValuePair<string, object>[] sqlparams)
        {
            var ret = new List<T>();
            using (var connection = new Connection(database))
            {
                var command = connection.GetCommand(query);
                foreach (var param in sqlparams)
                {
                    command.Parameters.AddWithValue(param.Key, param.Value);
                }
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        ret.Add(convertor(reader));
                    }
                }
            }
            return ret;
        }

    }
}
