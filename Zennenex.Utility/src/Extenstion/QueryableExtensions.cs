/*
 * Sorts an IQueryable by a property named at runtime. It builds the key selector p => p.Property
 * as an expression tree and wraps it in a call to Queryable.OrderBy or OrderByDescending, so the
 * query provider receives the sort as part of the query rather than it running in memory.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Zennenex.Utility.Extenstion
{
    public static class QueryableExtensions
    {
        public static IQueryable<T> SortBy<T>(this IQueryable<T> source, string ordering, ListSortDirection sortDirection, params object[] values)
        {
            var type = typeof(T);
            var propInfo = type.GetProperty(ordering);
            var parameter = Expression.Parameter(type, "p");
            var propertyAccess = Expression.MakeMemberAccess(parameter, propInfo);
            var orderByExp = Expression.Lambda(propertyAccess, parameter);
            string sortOrder = sortDirection == ListSortDirection.Ascending ? "OrderBy" : "OrderByDescending";

            // The type arguments are the element type and the property type, e.g.
            // OrderBy<Customer, string> for a string Name; Quote keeps the lambda as an
            // expression.
            MethodCallExpression resultExp = Expression.Call(typeof(Queryable), sortOrder, new Type[] { type, propInfo.PropertyType }, source.Expression, Expression.Quote(orderByExp));
            return source.Provider.CreateQuery<T>(resultExp);
        }
    }
}
