// Stands in for DevExpress.Data.Filtering.Helpers: the rebuilding criteria visitor that patchers
// derive from. Each Visit returns the same instance when nothing below it changed, else a new one;
// a group drops operands that were patched away.
using System.Linq;

namespace DevExpress.Data.Filtering.Helpers
{
    public abstract class ClientCriteriaLazyPatcherBase
    {
        public abstract class AggregatesCommonProcessingBase
        {
            public CriteriaOperator Process(CriteriaOperator criteria)
            {
                switch (criteria)
                {
                    case OperandProperty property: return Visit(property);
                    case OperandValue value: return Visit(value);
                    case BinaryOperator binary: return Visit(binary);
                    case UnaryOperator unary: return Visit(unary);
                    case BetweenOperator between: return Visit(between);
                    case InOperator inOperator: return Visit(inOperator);
                    case GroupOperator group: return Visit(group);
                    case FunctionOperator function: return Visit(function);
                    case AggregateOperand aggregate: return Visit(aggregate);
                    default: return criteria;
                }
            }

            public virtual CriteriaOperator Visit(OperandProperty theOperand)
            {
                return theOperand;
            }

            public virtual CriteriaOperator Visit(OperandValue theOperand)
            {
                return theOperand;
            }

            public virtual CriteriaOperator Visit(BinaryOperator theOperator)
            {
                var left = Process(theOperator.LeftOperand);
                var right = Process(theOperator.RightOperand);
                if (ReferenceEquals(left, theOperator.LeftOperand) && ReferenceEquals(right, theOperator.RightOperand))
                    return theOperator;
                return new BinaryOperator(left, right, theOperator.OperatorType);
            }

            public virtual CriteriaOperator Visit(UnaryOperator theOperator)
            {
                var operand = Process(theOperator.Operand);
                return ReferenceEquals(operand, theOperator.Operand) ? theOperator : new UnaryOperator(theOperator.OperatorType, operand);
            }

            public virtual CriteriaOperator Visit(BetweenOperator theOperator)
            {
                var test = Process(theOperator.TestExpression);
                var begin = Process(theOperator.BeginExpression);
                var end = Process(theOperator.EndExpression);
                if (ReferenceEquals(test, theOperator.TestExpression) && ReferenceEquals(begin, theOperator.BeginExpression) && ReferenceEquals(end, theOperator.EndExpression))
                    return theOperator;
                return new BetweenOperator(test, begin, end);
            }

            public virtual CriteriaOperator Visit(InOperator theOperator)
            {
                var left = Process(theOperator.LeftOperand);
                var operands = theOperator.Operands.Select(Process).ToList();
                if (ReferenceEquals(left, theOperator.LeftOperand) && operands.SequenceEqual(theOperator.Operands))
                    return theOperator;
                return new InOperator(left, operands);
            }

            public virtual CriteriaOperator Visit(GroupOperator theOperator)
            {
                var operands = theOperator.Operands.Select(Process).ToList();
                // With this stub's criteria, SequenceEqual compares references, where DevExpress
                // criteria would compare by content.
                if (operands.SequenceEqual(theOperator.Operands))
                    return theOperator;
                operands.RemoveAll(o => ReferenceEquals(o, null));
                if (operands.Count == 0)
                    return null;
                return operands.Count == 1 ? operands[0] : new GroupOperator(theOperator.OperatorType, operands);
            }

            public virtual CriteriaOperator Visit(FunctionOperator theOperator)
            {
                var operands = theOperator.Operands.Select(Process).ToList();
                return operands.SequenceEqual(theOperator.Operands) ? theOperator : new FunctionOperator(theOperator.FunctionName, operands);
            }

            public virtual CriteriaOperator Visit(AggregateOperand theOperand)
            {
                var expression = Process(theOperand.AggregatedExpression);
                var condition = Process(theOperand.Condition);
                if (ReferenceEquals(expression, theOperand.AggregatedExpression) && ReferenceEquals(condition, theOperand.Condition))
                    return theOperand;
                return new AggregateOperand(theOperand.CollectionProperty, expression, theOperand.AggregateType, condition);
            }
        }
    }
}
