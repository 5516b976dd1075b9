// Stands in for DevExpress.Data.Filtering: a criteria tree (properties, values, binary, unary,
// between, in, group, function and aggregate operators) that the patcher visitors walk and rebuild.
using System.Collections.Generic;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// Criteria here keep object equality and give no criteria text; DevExpress criteria compare by
    /// content and print as criteria strings.
    /// </summary>
    public abstract class CriteriaOperator
    {
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator>
    {
        public CriteriaOperatorCollection()
        {
        }

        public CriteriaOperatorCollection(IEnumerable<CriteriaOperator> operands) : base(operands)
        {
        }
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public enum BinaryOperatorType
    {
        Equal,
        NotEqual,
        Greater,
        Less,
        LessOrEqual,
        GreaterOrEqual
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator leftOperand, CriteriaOperator rightOperand, BinaryOperatorType type)
        {
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
            OperatorType = type;
        }

        public CriteriaOperator LeftOperand { get; }
        public CriteriaOperator RightOperand { get; }
        public BinaryOperatorType OperatorType { get; }
    }

    public enum UnaryOperatorType
    {
        Not,
        IsNull
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType operatorType, CriteriaOperator operand)
        {
            OperatorType = operatorType;
            Operand = operand;
        }

        public UnaryOperatorType OperatorType { get; }
        public CriteriaOperator Operand { get; }
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator(CriteriaOperator testExpression, CriteriaOperator beginExpression, CriteriaOperator endExpression)
        {
            TestExpression = testExpression;
            BeginExpression = beginExpression;
            EndExpression = endExpression;
        }

        public CriteriaOperator TestExpression { get; }
        public CriteriaOperator BeginExpression { get; }
        public CriteriaOperator EndExpression { get; }
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator leftOperand, IEnumerable<CriteriaOperator> operands)
        {
            LeftOperand = leftOperand;
            Operands = operands as CriteriaOperatorCollection ?? new CriteriaOperatorCollection(operands);
        }

        public CriteriaOperator LeftOperand { get; }
        public CriteriaOperatorCollection Operands { get; }
    }

    public enum GroupOperatorType
    {
        And,
        Or
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType operatorType, IEnumerable<CriteriaOperator> operands)
        {
            OperatorType = operatorType;
            Operands = new CriteriaOperatorCollection(operands);
        }

        public GroupOperatorType OperatorType { get; }
        public CriteriaOperatorCollection Operands { get; }
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(string functionName, IEnumerable<CriteriaOperator> operands)
        {
            FunctionName = functionName;
            Operands = new CriteriaOperatorCollection(operands);
        }

        public string FunctionName { get; }
        public CriteriaOperatorCollection Operands { get; }
    }

    public enum Aggregate
    {
        Exists,
        Count,
        Max,
        Min,
        Avg,
        Sum
    }

    public class AggregateOperand : CriteriaOperator
    {
        public AggregateOperand(OperandProperty collectionProperty, CriteriaOperator aggregatedExpression, Aggregate type, CriteriaOperator condition)
        {
            CollectionProperty = collectionProperty;
            AggregatedExpression = aggregatedExpression;
            AggregateType = type;
            Condition = condition;
        }

        public OperandProperty CollectionProperty { get; }
        public CriteriaOperator AggregatedExpression { get; }
        public Aggregate AggregateType { get; }
        public CriteriaOperator Condition { get; }
    }
}
