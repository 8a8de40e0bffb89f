/*
 * Parses a DevExpress filter string, walks the criteria tree recursively, drops each
 * BinaryOperator the predicate selects, collapses the groups and Not nodes that are left empty,
 * and writes the result back as a string. Operator kinds other than binary, group and unary are
 * kept unchanged.
 */
using System;
using System.Linq;
using DevExpress.Data.Filtering;

namespace WinApp.Editors
{
    // Drops the comparisons a caller names from a grid filter and keeps the rest of the criteria.
    public static class RemoveBinaryCriteriaVisitor
    {
        public static string RemoveCriteriaOperater(string filterString, Func<BinaryOperator, bool> shouldBeRemoved)
        {
            // Blank input is returned as given, without being parsed.
            if (string.IsNullOrWhiteSpace(filterString)) return filterString;
            return CriteriaOperator.ToString(Remove(CriteriaOperator.Parse(filterString), shouldBeRemoved));
        }

        // True for "[propertyName] = value" (either side may be the property).
        public static bool IsEqualBinary(BinaryOperator theOperator, string propertyName)
        {
            return theOperator != null && theOperator.OperatorType == BinaryOperatorType.Equal
                && ((theOperator.LeftOperand as OperandProperty)?.PropertyName == propertyName || (theOperator.RightOperand as OperandProperty)?.PropertyName == propertyName);
        }

        private static CriteriaOperator Remove(CriteriaOperator criteria, Func<BinaryOperator, bool> shouldBeRemoved)
        {
            switch (criteria)
            {
                case BinaryOperator binary:
                    // A null return means "removed", and the parent levels handle it.
                    return shouldBeRemoved(binary) ? null : binary;
                case GroupOperator group:
                    // ReferenceEquals checks for a real null without using any operator overloads
                    // of the criteria types.
                    var kept = group.Operands.Select(o => Remove(o, shouldBeRemoved)).Where(o => !ReferenceEquals(o, null)).ToArray();
                    // For "[A] = 1 And [B] = 2" with A removed, one operand is left and is
                    // returned by itself as "[B] = 2" rather than as a one-member group, and an
                    // empty group disappears entirely.
                    return kept.Length == 0 ? null : kept.Length == 1 ? kept[0] : new GroupOperator(group.OperatorType, kept);
                case UnaryOperator unary:
                    var operand = Remove(unary.Operand, shouldBeRemoved);
                    // For "Not ([A] = 1)" with A removed, the whole Not is dropped instead of
                    // being left with no operand.
                    return ReferenceEquals(operand, null) ? null : new UnaryOperator(unary.OperatorType, operand);
                default:
                    return criteria;
            }
        }
    }
}
