/*
 * Reads the database server's clock through a raw query; an empty result yields default DateTime.
 */
using System;
using System.Data.Entity;
using System.Linq;

namespace Zennenex.POS.Data.Context
{
    public static class ContextExtension
    {
        public static DateTime GetServerDateTime(this DbContext context)
        {
            return context.Database.SqlQuery<DateTime>("Select GetDate()").FirstOrDefault();
        }
    }
}
