/*
 * Walks LINQ expression trees without building new ones. ExpressionVoidReturnVisitor is a base
 * class whose Visit recurses into child nodes. A subclass overrides Visit to act on a node and
 * calls the base version to go on down. ExpressionComparison and HashCodeCalculation flatten trees
 * with ExpressionEnumeration and work node by node. The hash uses only node data that the
 * comparison also checks, so trees that compare equal get equal hashes.
 */
namespace WinApp.Expressions {
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;

    public abstract class ExpressionVoidReturnVisitor {
        // Visits the node's children, in source order.
        protected virtual void Visit(Expression expression) {
            // Null ends the call. Kinds not listed here, such as ParameterExpression and
            // ConstantExpression, have no children visited.
            switch (expression) {
                case null:
                    return;
                case UnaryExpression u:
                    Visit(u.Operand);
                    break;
                case BinaryExpression b:
                    Visit(b.Left);
                    // Conversion is the lambda of a coalesce or compound assignment and is null
                    // otherwise, which the null case absorbs.
                    Visit(b.Conversion);
                    Visit(b.Right);
                    break;
                case ConditionalExpression c:
                    Visit(c.Test);
                    Visit(c.IfTrue);
                    Visit(c.IfFalse);
                    break;
                case MemberExpression m:
                    // The instance expression is null for a static member.
                    Visit(m.Expression);
                    break;
                case MethodCallExpression mc:
                    // The Object is null for a static method.
                    Visit(mc.Object);
                    VisitList(mc.Arguments);
                    break;
                case LambdaExpression l:
                    // Parameters are visited before the body.
                    VisitList(l.Parameters);
                    Visit(l.Body);
                    break;
                case NewExpression n:
                    VisitList(n.Arguments);
                    break;
                case NewArrayExpression na:
                    VisitList(na.Expressions);
                    break;
                case InvocationExpression i:
                    Visit(i.Expression);
                    VisitList(i.Arguments);
                    break;
                case MemberInitExpression mi:
                    Visit(mi.NewExpression);
                    // Bindings are walked by VisitBindings, since they are not Expression nodes.
                    VisitBindings(mi.Bindings);
                    break;
                case ListInitExpression li:
                    Visit(li.NewExpression);
                    foreach (var initializer in li.Initializers) {
                        // Each initializer holds the arguments of one Add call.
                        VisitList(initializer.Arguments);
                    }
                    break;
                case TypeBinaryExpression tb:
                    Visit(tb.Expression);
                    break;
            }
        }

        /// <summary>
        /// This calls the virtual Visit, so a subclass override sees every element.
        /// </summary>
        protected void VisitList<T>(IEnumerable<T> expressions) where T : Expression {
            foreach (var e in expressions) {
                Visit(e);
            }
        }

        private void VisitBindings(IEnumerable<MemberBinding> bindings) {
            foreach (var binding in bindings) {
                switch (binding) {
                    case MemberAssignment a:
                        Visit(a.Expression);
                        break;
                    case MemberMemberBinding mm:
                        // Nested bindings, as in new A { B = { C = 1 } }, recurse.
                        VisitBindings(mm.Bindings);
                        break;
                    case MemberListBinding ml:
                        foreach (var initializer in ml.Initializers) {
                            VisitList(initializer.Arguments);
                        }
                        break;
                }
            }
        }
    }

    // Two trees are equal when, walked in the same order, their nodes match one by one.
    internal class ExpressionComparison {
        /// <summary>
        /// When compareParameterInstances is false, parameters match on type alone, so x =&gt; x.A
        /// equals y =&gt; y.A.
        /// </summary>
        public ExpressionComparison(Expression a, Expression b, bool compareParameterInstances) {
            // Two nulls are equal, and one null against a tree is not.
            if (a == null || b == null) {
                AreEqual = a == b;
                return;
            }

            var left = new ExpressionEnumeration(a).ToList();
            var right = new ExpressionEnumeration(b).ToList();
            // The count check comes first because Zip stops at the shorter list and would miss
            // extra nodes.
            AreEqual = left.Count == right.Count && left.Zip(right, (x, y) => NodeEquals(x, y, compareParameterInstances)).All(x => x);
        }

        public bool AreEqual { get; private set; }

        private static bool NodeEquals(Expression x, Expression y, bool compareParameterInstances) {
            // A matching NodeType puts y in the same node class as x, so the casts below hold.
            if (x.NodeType != y.NodeType || x.Type != y.Type) {
                return false;
            }

            switch (x) {
                case ConstantExpression c:
                    // object.Equals compares values and copes with nulls, so constants 1 and 1
                    // match, and null matches null.
                    return Equals(c.Value, ((ConstantExpression)y).Value);
                case ParameterExpression p:
                    return !compareParameterInstances || ReferenceEquals(p, y);
                case MemberExpression m:
                    return m.Member == ((MemberExpression)y).Member;
                case MethodCallExpression mc:
                    return mc.Method == ((MethodCallExpression)y).Method;
                case UnaryExpression u:
                    // For unary and binary nodes only the operator method is compared here, and it
                    // is null for built-in operators.
                    return u.Method == ((UnaryExpression)y).Method;
                case BinaryExpression b:
                    return b.Method == ((BinaryExpression)y).Method;
                case NewExpression n:
                    return n.Constructor == ((NewExpression)y).Constructor;
                case TypeBinaryExpression tb:
                    return tb.TypeOperand == ((TypeBinaryExpression)y).TypeOperand;
                case MemberInitExpression mi:
                    // Bindings must name the same members in the same order.
                    return mi.Bindings.Select(bd => bd.Member).SequenceEqual(((MemberInitExpression)y).Bindings.Select(bd => bd.Member));
                default:
                    // Any other kind matches on NodeType and Type alone at this node.
                    return true;
            }
        }
    }

    internal class HashCodeCalculation {
        public HashCodeCalculation(Expression expression) {
            // A null tree leaves HashCode at 0.
            if (expression == null) {
                return;
            }

            // The unchecked block keeps the arithmetic from throwing on overflow in a checked
            // build.
            unchecked {
                foreach (var node in new ExpressionEnumeration(expression)) {
                    var hash = ((int)node.NodeType * 397) ^ node.Type.GetHashCode();
                    switch (node) {
                        case ConstantExpression c:
                            hash ^= c.Value?.GetHashCode() ?? 0;
                            break;
                        case MemberExpression m:
                            hash ^= m.Member.GetHashCode();
                            break;
                        case MethodCallExpression mc:
                            hash ^= mc.Method.GetHashCode();
                            break;
                    }
                    // The fold depends on node order: nodes hashed h1 then h2 give (0 * 31 + h1) *
                    // 31 + h2.
                    HashCode = HashCode * 31 + hash;
                }
            }
        }

        public int HashCode { get; private set; }
    }
}
