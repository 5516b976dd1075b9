/*
 * Holds one filter condition: the value to compare, the Comparison to apply, and how it joins
 * other conditions, which is And unless stated. The value may be a plain number or a SqlLiteral
 * holding SQL text.
 */
using QueryBuilder.Enums;
using System;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering
{
    public class BaseEntityFiltering
    {
        #region Ctor
        public BaseEntityFiltering(object value, Comparison comparison, StatementType EntityType = StatementType.And)
        {
            Value = value;
            Comparison = comparison;
            this.EntityType = EntityType;
        }
        #endregion

        #region Properties
        public Object Value { get; set; }
        public Comparison Comparison { get; set; }
        public StatementType EntityType { get; set; }
        #endregion
    }
}
