/*
 * Removes every reference to a given set of property names from a DevExpress filter criteria tree.
 * Patch splits a comma-separated name list and walks the tree with the lazy patcher base. The
 * Visit methods here drop a node by returning null and keep it unchanged by returning the same
 * instance. A matching property becomes null, and each operator override then drops itself when an
 * operand it needs is gone. The removal therefore spreads upward through the enclosing operators.
 */
using System.Collections.Generic;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

namespace Zennenex.Utility
{
    public class CriteriaPatcherSkipProperties : ClientCriteriaLazyPatcherBase.AggregatesCommonProcessingBase
    {
        private readonly IList<string> PropertiesToremove;

        private CriteriaPatcherSkipProperties(string propertiesToRemove)
        {
            // Names are split on commas without trimming, so "Name, Price" keeps " Price" with its
            // leading space, and that entry will not match Price.
            PropertiesToremove = new List<string>(propertiesToRemove.Split(','));
        }

        public static CriteriaOperator Patch(CriteriaOperator source, string propertiesToRemove)
        {
            return new CriteriaPatcherSkipProperties(propertiesToRemove).Process(source);
        }

        private static bool IsNull(CriteriaOperator theOperator)
        {
            return ReferenceEquals(theOperator, null);
        }

        public override CriteriaOperator Visit(OperandProperty theOperand)
        {
            // List.Contains matches the property name exactly and with case, as it is written in
            // the criteria.
            if (PropertiesToremove.Contains(theOperand.PropertyName))
                return null;

            return theOperand;
        }

        public override CriteriaOperator Visit(AggregateOperand theOperand)
        {
            // An aggregate over a removed collection property is removed whole.
            if (IsNull(Visit(theOperand.CollectionProperty)))
                return null;

            CriteriaOperator newCriteria = base.Visit(theOperand);
            // Only an aggregate that the base visit left untouched is kept; any change inside it,
            // such as a removed property in its condition, drops the whole aggregate.
            if (ReferenceEquals(theOperand, newCriteria))
                return theOperand;

            return null;
        }

        public override CriteriaOperator Visit(BetweenOperator theOperator)
        {
            theOperator = (BetweenOperator)base.Visit(theOperator);
            // Between needs all three expressions, so losing any one of them removes the whole
            // test.
            if (IsNull(theOperator.BeginExpression) || IsNull(theOperator.EndExpression) || IsNull(theOperator.TestExpression))
                return null;
            return theOperator;
        }

        public override CriteriaOperator Visit(BinaryOperator theOperator)
        {
            theOperator = (BinaryOperator)base.Visit(theOperator);
            if (IsNull(theOperator.LeftOperand) || IsNull(theOperator.RightOperand))
                return null;
            return theOperator;
        }

        public override CriteriaOperator Visit(FunctionOperator theOperator)
        {
            FunctionOperator newOperator = (FunctionOperator)base.Visit(theOperator);
            // A changed argument removes the whole function call rather than leaving a call with
            // fewer arguments.
            if (!ReferenceEquals(theOperator, newOperator))
                return null;
            return newOperator;
        }

        public override CriteriaOperator Visit(InOperator theOperator)
        {
            InOperator newOperator = (InOperator)base.Visit(theOperator);
            if (IsNull(newOperator.LeftOperand))
                return null;
            // The same operand collection means nothing in the list was removed, so the original
            // node is returned.
            if (ReferenceEquals(theOperator.Operands, newOperator.Operands))
                return theOperator;

            // With Price removed, Code In (1, [Price], 2) becomes Code In (1, 2), Code In (1,
            // [Price]) becomes Code = 1, and Code In ([Price]) is removed.
            CriteriaOperatorCollection newOperands = RemoveEmptyOperands(newOperator.Operands);
            if (newOperands.Count == 0)
                return null;
            if (newOperands.Count == 1)
                return new BinaryOperator(theOperator.LeftOperand, newOperands[0], BinaryOperatorType.Equal);
            return new InOperator(theOperator.LeftOperand, newOperands);
        }

        public override CriteriaOperator Visit(UnaryOperator theOperator)
        {
            theOperator = (UnaryOperator)base.Visit(theOperator);
            // A unary operator such as Not drops when its operand is gone.
            if (IsNull(theOperator.Operand))
                return null;
            return theOperator;
        }

        private static CriteriaOperatorCollection RemoveEmptyOperands(CriteriaOperatorCollection source)
        {
            var result = new CriteriaOperatorCollection();
            foreach (var item in source)
            {
                if (!IsNull(item))
                    result.Add(item);
            }
            return result;
        }
    }
}
