/*
 * Flattens an expression tree into a list of its nodes. The list is collected once, in the
 * constructor, by walking the tree with the base visitor.
 */
namespace WinApp.Expressions {
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;

    internal class ExpressionEnumeration : ExpressionVoidReturnVisitor, IEnumerable<Expression> {
        private readonly List<Expression> _expressions = new List<Expression>();

        public ExpressionEnumeration(Expression expression) {
            Visit(expression);
        }

        protected override void Visit(Expression expression) {
            if (expression == null) {
                return;
            }
            // Each node is recorded before the base visitor handles it, so it appears ahead of the
            // nodes reached from it.
            _expressions.Add(expression);
            base.Visit(expression);
        }
        public IEnumerator<Expression> GetEnumerator() {
            return _expressions.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }
}
