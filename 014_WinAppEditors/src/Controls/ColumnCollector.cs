/*
 * Collects every property reference in a DevExpress filter criteria tree, so callers can test
 * whether a criteria mentions a given column. The class implements the client criteria visitor:
 * each Visit overload hands the node's child operands to Process, which skips null children and
 * re-dispatches through Accept, so the walk recurses until it reaches OperandProperty leaves.
 * Those leaves are the only nodes that are recorded, in a per-instance list. Constant values and
 * join operands end the walk with nothing added.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;

namespace WinApp.Editors.Controls
{
    public class ColumnCollector : IClientCriteriaVisitor
    {
        /// <summary>
        /// Holds every property hit in visit order, duplicates included; it is filled only during
        /// one traversal.
        /// </summary>
        private readonly IList<OperandProperty> _columns = new List<OperandProperty>();

        public void Visit(OperandProperty theOperand)
        {
            _columns.Add(theOperand);
        }

        public void Visit(AggregateOperand theOperand)
        {
            // Only the aggregate's collection property is followed, so its condition and
            // aggregated expression add no columns.
            Process(theOperand.CollectionProperty);
        }

        public void Visit(JoinOperand theOperand)
        {
        }

        public void Visit(FunctionOperator theOperator)
        {
            foreach (CriteriaOperator op in theOperator.Operands)
            {
                Process(op);
            }
        }

        public void Visit(OperandValue theOperand)
        {
        }

        public void Visit(GroupOperator theOperator)
        {
            foreach (CriteriaOperator op in theOperator.Operands)
            {
                Process(op);
            }
        }

        public void Visit(InOperator theOperator)
        {
            Process(theOperator.LeftOperand);
            foreach (CriteriaOperator op in theOperator.Operands)
            {
                Process(op);
            }
        }

        public void Visit(UnaryOperator theOperator)
        {
            Process(theOperator.Operand);
        }

        public void Visit(BinaryOperator theOperator)
        {
            Process(theOperator.LeftOperand);
            Process(theOperator.RightOperand);
        }

        public void Visit(BetweenOperator theOperator)
        {
            Process(theOperator.TestExpression);
            Process(theOperator.BeginExpression);
            Process(theOperator.EndExpression);
        }

        void Process(CriteriaOperator op)
        {
            // Null children are common, such as a missing operand, so they are skipped here rather
            // than in each Visit.
            if (ReferenceEquals(op, null))
                return;

            op.Accept(this);
        }

        /// <summary>
        /// A null criteria is never visited and returns false; the name match ignores case, so
        /// "Name" matches "name".
        /// </summary>
        public static bool Contains(CriteriaOperator criteria, string column)
        {
            var columnCollector = new ColumnCollector();
            columnCollector.Process(criteria);

            return columnCollector._columns.Select(x => x.PropertyName)
                .Contains(column, System.StringComparer.OrdinalIgnoreCase
            );
        }
    }
}
