/*
 * Compares expression trees by structure through ExpressionComparison and hashes them through
 * HashCodeCalculation. Instance and IgnoreParameterInstance differ only in the flag they pass to
 * ExpressionComparison, and they share one GetHashCode.
 */
namespace WinApp.Expressions {
    using System.Collections.Generic;
    using System.Linq.Expressions;

    public class ExpressionEqualityComparer : IEqualityComparer<Expression> {
        public static readonly ExpressionEqualityComparer Instance = new ExpressionEqualityComparer();

        public static readonly ExpressionEqualityComparer IgnoreParameterInstance = new IgnoreParameterExpressionEqualityComparer();

        public virtual bool Equals(Expression a, Expression b) {
            var comparison = new ExpressionComparison(a, b, true);
            return comparison.AreEqual;
        }

        public int GetHashCode(Expression expression) {
            var calculation = new HashCodeCalculation(expression);
            return calculation.HashCode;
        }

        /// <summary>
        /// The class is private, so callers reach this comparer only through the
        /// IgnoreParameterInstance field.
        /// </summary>
        private class IgnoreParameterExpressionEqualityComparer : ExpressionEqualityComparer {
            public override bool Equals(Expression a, Expression b) {
                var comparison = new ExpressionComparison(a, b, false);
                return comparison.AreEqual;
            }
        }
    }
}
