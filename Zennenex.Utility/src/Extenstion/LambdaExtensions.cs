using System;
using System.Linq;
using System.Linq.Expressions;

namespace Zennenex.Utility.Extenstion
{
    /// <summary>
    /// Use to combine lambda expressions [ex: exp1.Or(exp2)].
    /// This will incorporate/transfer parameters to new expression.
    /// </summary>
    public static class LambdaExtensions
    {
        /// <summary>
        /// Merges two lambda expressions
        /// </summary>
        /// <typeparam name="T">delegate type</typeparam>
        /// <param name="leftExpression">left hand expression</param>
        /// <param name="rightExpression">right hand expression</param>
        /// <param name="merge">function to merge the expressions</param>
        /// <returns>Expression of T</returns>
        public static Expression<T> Compose<T>(this Expression<T> leftExpression, Expression<T> rightExpression, Func<Expression, Expression, Expression> merge)
        {
            // build parameter map (from parameters of second to parameters of first)
            var map = leftExpression.Parameters.Select((left, i) => new { left, right = rightExpression.Parameters[i] }).ToDictionary(p => p.right, p => p.left);            

            // replace parameters in the second lambda expression with parameters from the first
            Expression secondBody = ExpressionRebinder.ReplacementExpression(map, rightExpression.Body);            

            // apply composition of lambda expression bodies to parameters from the first expression 
            return Expression.Lambda<T>(merge(leftExpression.Body, secondBody), leftExpression.Parameters);
        }

        /// <summary>
        /// AND's two expressions
        /// </summary>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            // The right body is rebound to the left lambda's parameters, so the result still takes
            // one parameter. Expression.And on bool operands does not short-circuit, unlike
            // AndAlso, so both conditions are evaluated when compiled.
            return left.Compose(right, Expression.And);
        }

        /// <summary>
        /// OR's two expressions
        /// </summary>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> left, Expression<Func<T, bool>> right)
        {
            // Expression.Or is the non-short-circuit OR; both sides are evaluated when the tree is
            // compiled, with parameters shared as in And.
            return left.Compose(right, Expression.Or);
        }
    }
}
