// Builds "Type{A=1, B=x}" texts for ToString overrides from member expressions.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace WinApp.DataHelpers
{
    /// <summary>
    /// Collects one "Name=value" part per Append call, in call order, and ToString wraps the parts
    /// in braces, with the type name in front when asked. Append returns the builder so calls can
    /// be chained.
    /// </summary>
    public class ToStringBuilder<T>
    {
        private readonly T _target;
        private readonly bool _withTypeName;
        private readonly List<string> _parts = new List<string>();

        public ToStringBuilder(T target, bool withTypeName)
        {
            _target = target;
            _withTypeName = withTypeName;
        }

        public ToStringBuilder<T> Append<TValue>(Expression<Func<T, TValue>> member)
        {
            // A conversion node, as in p => (object)p.ID, is stripped off so the member name is
            // still found.
            var body = member.Body is UnaryExpression unary ? unary.Operand : member.Body;
            // A body that is not a member access uses the expression text as its name, e.g. p =>
            // p.ID + 1 gives "(p.ID + 1)".
            string name = body is MemberExpression m ? m.Member.Name : body.ToString();
            // Each Append compiles its lambda. A null target skips the call and shows "null".
            object value = _target == null ? null : member.Compile()(_target);
            _parts.Add(name + "=" + (value ?? "null"));
            return this;
        }

        public override string ToString()
        {
            string members = "{" + string.Join(", ", _parts) + "}";
            // Example: Append(p => p.ID) then Append(p => p.Name) on ID 5 and Name "A", with the
            // type name asked for, gives "IDName{ID=5, Name=A}".
            return _withTypeName ? typeof(T).Name + members : members;
        }
    }
}
