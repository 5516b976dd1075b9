using System.Collections.Generic;
using System.Linq.Expressions;

/// <summary>
/// Replace all parameter in expression with corresponding map dictionary
/// </summary>
public class ExpressionRebinder : ExpressionVisitor
{
    private readonly Dictionary<ParameterExpression, ParameterExpression> map;
    public ExpressionRebinder(Dictionary<ParameterExpression, ParameterExpression> map)
    {
        // A null map is allowed and leaves every parameter unchanged.
        this.map = map ?? new Dictionary<ParameterExpression, ParameterExpression>();
    }

    /// <summary>
    /// Replaces a expression with parameters in a new dictionary
    /// </summary>
    public static Expression ReplacementExpression(Dictionary<ParameterExpression, ParameterExpression> map, Expression exp)
    {
        return new ExpressionRebinder(map).Visit(exp);
    }

    protected override Expression VisitParameter(ParameterExpression node)
    {
        ParameterExpression newValue;
        // Parameters are matched by reference, so a same-named parameter from another lambda is
        // not replaced.
        if (map.TryGetValue(node, out newValue))
        {
            node = newValue;
        }
        return base.VisitParameter(node);
    }
}
