// Stands in for DevExpress (DevExpress.Data.Filtering): the criteria language - parsing, printing and evaluating filters against objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Filtering
{
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }
    public enum UnaryOperatorType { BitwiseNot, Plus, Minus, Not, IsNull }
    public enum GroupOperatorType { And, Or }
    public enum FunctionOperatorType { None, Custom, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat, Contains, StartsWith, EndsWith, Iif, ToStr, Now, Today, CharIndex, Replace }
    public enum Aggregate { Exists, Count, Max, Min, Avg, Sum, Single }

    public interface ICriteriaVisitor { }

    public interface IClientCriteriaVisitor : ICriteriaVisitor
    {
        void Visit(OperandProperty theOperand);
        void Visit(AggregateOperand theOperand);
        void Visit(JoinOperand theOperand);
        void Visit(FunctionOperator theOperator);
        void Visit(OperandValue theOperand);
        void Visit(GroupOperator theOperator);
        void Visit(InOperator theOperator);
        void Visit(UnaryOperator theOperator);
        void Visit(BinaryOperator theOperator);
        void Visit(BetweenOperator theOperator);
    }

    public abstract class CriteriaOperator
    {
        public abstract void Accept(IClientCriteriaVisitor visitor);
        public abstract override string ToString();

        public static CriteriaOperator Parse(string text, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            return new CriteriaParser(text, parameters).ParseAll();
        }

        public static string ToString(CriteriaOperator criteria) { return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString(); }

        public static CriteriaOperator And(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.And, operands); }
        public static CriteriaOperator Or(params CriteriaOperator[] operands) { return GroupOperator.Combine(GroupOperatorType.Or, operands); }

        public static CriteriaOperator operator &(CriteriaOperator left, CriteriaOperator right) { return And(left, right); }
        public static CriteriaOperator operator |(CriteriaOperator left, CriteriaOperator right) { return Or(left, right); }
        public static CriteriaOperator operator !(CriteriaOperator op) { return new UnaryOperator(UnaryOperatorType.Not, op); }

        // Evaluates this criteria against one object (properties are read by name, case-insensitively).
        public object Evaluate(object row) { return CriteriaEvaluator.Eval(this, row); }
        public bool Fit(object row) { return CriteriaEvaluator.IsTrue(Evaluate(row)); }

        internal static string Wrap(CriteriaOperator op)
        {
            if (ReferenceEquals(op, null)) return "null";
            var s = op.ToString();
            return op is GroupOperator || op is BinaryOperator || op is InOperator || op is BetweenOperator ? "(" + s + ")" : s;
        }
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString() { return "[" + PropertyName + "]"; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString()
        {
            var v = Value;
            if (v == null) return "null";
            if (v is string s) return "'" + s.Replace("'", "''") + "'";
            if (v is bool b) return b ? "True" : "False";
            if (v is DateTime d) return "#" + d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            if (v is Guid g) return "{" + g + "}";
            if (v is char c) return "'" + c + "'c";
            if (v is decimal m) return m.ToString(CultureInfo.InvariantCulture) + "m";
            if (v is long l) return l.ToString(CultureInfo.InvariantCulture) + "L";
            if (v is double dd) return dd.ToString("R", CultureInfo.InvariantCulture);
            if (v is IFormattable f) return f.ToString(null, CultureInfo.InvariantCulture);
            return "'" + v.ToString().Replace("'", "''") + "'";
        }
    }

    public class ConstantValue : OperandValue { public ConstantValue(object value) : base(value) { } }
    public class OperandParameter : OperandValue { public OperandParameter(string name, object value) : base(value) { ParameterName = name; } public string ParameterName { get; } }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }

        internal static string Symbol(BinaryOperatorType t)
        {
            switch (t)
            {
                case BinaryOperatorType.Equal: return "=";
                case BinaryOperatorType.NotEqual: return "<>";
                case BinaryOperatorType.Greater: return ">";
                case BinaryOperatorType.Less: return "<";
                case BinaryOperatorType.LessOrEqual: return "<=";
                case BinaryOperatorType.GreaterOrEqual: return ">=";
                case BinaryOperatorType.Like: return "Like";
                case BinaryOperatorType.BitwiseAnd: return "&";
                case BinaryOperatorType.BitwiseOr: return "|";
                case BinaryOperatorType.BitwiseXor: return "^";
                case BinaryOperatorType.Divide: return "/";
                case BinaryOperatorType.Modulo: return "%";
                case BinaryOperatorType.Multiply: return "*";
                case BinaryOperatorType.Plus: return "+";
                default: return "-";
            }
        }

        public override string ToString() { return Wrap(LeftOperand) + " " + Symbol(OperatorType) + " " + Wrap(RightOperand); }
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperator(UnaryOperatorType type, string propertyName) : this(type, new OperandProperty(propertyName)) { }
        public CriteriaOperator Operand { get; set; }
        public UnaryOperatorType OperatorType { get; set; }
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString()
        {
            switch (OperatorType)
            {
                case UnaryOperatorType.Not: return "Not " + Wrap(Operand);
                case UnaryOperatorType.IsNull: return Wrap(Operand) + " Is Null";
                case UnaryOperatorType.Minus: return "-" + Wrap(Operand);
                case UnaryOperatorType.Plus: return "+" + Wrap(Operand);
                default: return "~" + Wrap(Operand);
            }
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator() { }
        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands.AddRange(operands); }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) { OperatorType = type; Operands.AddRange(operands); }
        public GroupOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString() { return string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands.Select(Wrap)); }

        public static CriteriaOperator Combine(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            var list = (operands ?? new CriteriaOperator[0]).Where(o => !ReferenceEquals(o, null)).ToList();
            if (list.Count == 0) return null;
            if (list.Count == 1) return list[0];
            var g = new GroupOperator { OperatorType = type };
            foreach (var o in list)
            {
                if (o is GroupOperator go && go.OperatorType == type) g.Operands.AddRange(go.Operands); else g.Operands.Add(o);
            }
            return g;
        }
        public static CriteriaOperator And(params CriteriaOperator[] operands) { return Combine(GroupOperatorType.And, operands); }
        public static CriteriaOperator Or(params CriteriaOperator[] operands) { return Combine(GroupOperatorType.Or, operands); }
    }

    public class CriteriaOperatorCollection : List<CriteriaOperator> { }

    public class InOperator : CriteriaOperator
    {
        public InOperator() { }
        public InOperator(CriteriaOperator left, IEnumerable<CriteriaOperator> operands) { LeftOperand = left; Operands.AddRange(operands); }
        public InOperator(string propertyName, IEnumerable values) { LeftOperand = new OperandProperty(propertyName); foreach (var v in values) Operands.Add(v as CriteriaOperator ?? new OperandValue(v)); }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString() { return Wrap(LeftOperand) + " In (" + string.Join(", ", Operands.Select(Wrap)) + ")"; }
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator() { }
        public BetweenOperator(CriteriaOperator test, CriteriaOperator begin, CriteriaOperator end) { TestExpression = test; BeginExpression = begin; EndExpression = end; }
        public BetweenOperator(string propertyName, object begin, object end) : this(new OperandProperty(propertyName), new OperandValue(begin), new OperandValue(end)) { }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString() { return Wrap(TestExpression) + " Between(" + Wrap(BeginExpression) + ", " + Wrap(EndExpression) + ")"; }
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator() { }
        public FunctionOperator(FunctionOperatorType type, params CriteriaOperator[] operands) { OperatorType = type; Operands.AddRange(operands); }
        public FunctionOperator(string customName, params CriteriaOperator[] operands) { OperatorType = FunctionOperatorType.Custom; Operands.Add(new OperandValue(customName)); Operands.AddRange(operands); }
        public FunctionOperatorType OperatorType { get; set; }
        public CriteriaOperatorCollection Operands { get; } = new CriteriaOperatorCollection();
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString()
        {
            if (OperatorType == FunctionOperatorType.Custom)
                return Convert.ToString(((OperandValue)Operands[0]).Value) + "(" + string.Join(", ", Operands.Skip(1).Select(Wrap)) + ")";
            return OperatorType + "(" + string.Join(", ", Operands.Select(Wrap)) + ")";
        }
    }

    public class AggregateOperand : CriteriaOperator
    {
        public AggregateOperand() { }
        public AggregateOperand(OperandProperty collectionProperty, CriteriaOperator aggregatedExpression, Aggregate type, CriteriaOperator condition)
        { CollectionProperty = collectionProperty; AggregatedExpression = aggregatedExpression; AggregateType = type; Condition = condition; }
        public OperandProperty CollectionProperty { get; set; }
        public CriteriaOperator AggregatedExpression { get; set; }
        public CriteriaOperator Condition { get; set; }
        public Aggregate AggregateType { get; set; }
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString() { return Wrap(CollectionProperty) + "[" + (ReferenceEquals(Condition, null) ? "" : Condition.ToString()) + "]." + AggregateType + "(" + (ReferenceEquals(AggregatedExpression, null) ? "" : AggregatedExpression.ToString()) + ")"; }
    }

    public class JoinOperand : CriteriaOperator
    {
        public string JoinTypeName { get; set; }
        public CriteriaOperator Condition { get; set; }
        public override void Accept(IClientCriteriaVisitor visitor) { visitor.Visit(this); }
        public override string ToString() { return "[<" + JoinTypeName + ">][" + Condition + "]"; }
    }

    internal class CriteriaParser
    {
        private readonly string _s;
        private readonly object[] _params;
        private int _pos, _paramIndex;

        public CriteriaParser(string s, object[] parameters) { _s = s; _params = parameters ?? new object[0]; }

        public CriteriaOperator ParseAll()
        {
            var r = ParseOr();
            SkipWs();
            if (_pos < _s.Length) throw new CriteriaParserException("Unexpected text at " + _pos + ": " + _s.Substring(_pos));
            return r;
        }

        private void SkipWs() { while (_pos < _s.Length && char.IsWhiteSpace(_s[_pos])) _pos++; }

        private bool TryWord(string word)
        {
            SkipWs();
            if (string.Compare(_s, _pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int end = _pos + word.Length;
            if (char.IsLetter(word[word.Length - 1]) && end < _s.Length && (char.IsLetterOrDigit(_s[end]) || _s[end] == '_')) return false;
            _pos = end;
            return true;
        }

        private bool TryChar(string sym)
        {
            SkipWs();
            if (string.CompareOrdinal(_s, _pos, sym, 0, sym.Length) != 0) return false;
            _pos += sym.Length;
            return true;
        }

        private void Expect(string sym) { if (!TryChar(sym)) throw new CriteriaParserException("'" + sym + "' expected at " + _pos); }

        private CriteriaOperator ParseOr()
        {
            var left = ParseAnd();
            while (TryWord("Or") || TryChar("||")) left = GroupOperator.Or(left, ParseAnd());
            return left;
        }

        private CriteriaOperator ParseAnd()
        {
            var left = ParseNot();
            while (TryWord("And") || TryChar("&&")) left = GroupOperator.And(left, ParseNot());
            return left;
        }

        private CriteriaOperator ParseNot()
        {
            if (TryWord("Not") || TryChar("!")) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseComparison();
        }

        private CriteriaOperator ParseComparison()
        {
            var left = ParseAdditive();
            SkipWs();
            if (TryWord("Is"))
            {
                bool not = TryWord("Not");
                if (!TryWord("Null")) throw new CriteriaParserException("Null expected at " + _pos);
                var isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? (CriteriaOperator)new UnaryOperator(UnaryOperatorType.Not, isNull) : isNull;
            }
            int save = _pos;
            bool negate = TryWord("Not");
            if (TryWord("In"))
            {
                Expect("(");
                var list = new List<CriteriaOperator>();
                if (!TryChar(")")) { do list.Add(ParseAdditive()); while (TryChar(",")); Expect(")"); }
                var inOp = new InOperator(left, list);
                return negate ? (CriteriaOperator)new UnaryOperator(UnaryOperatorType.Not, inOp) : inOp;
            }
            if (TryWord("Between"))
            {
                Expect("(");
                var b = ParseAdditive(); Expect(","); var e = ParseAdditive(); Expect(")");
                var bo = new BetweenOperator(left, b, e);
                return negate ? (CriteriaOperator)new UnaryOperator(UnaryOperatorType.Not, bo) : bo;
            }
            if (TryWord("Like"))
            {
                var like = new BinaryOperator(left, ParseAdditive(), BinaryOperatorType.Like);
                return negate ? (CriteriaOperator)new UnaryOperator(UnaryOperatorType.Not, like) : like;
            }
            _pos = save;
            foreach (var op in new[] { "<>", "!=", "<=", ">=", "==", "=", "<", ">" })
            {
                if (TryChar(op))
                {
                    var type = op == "<>" || op == "!=" ? BinaryOperatorType.NotEqual : op == "<=" ? BinaryOperatorType.LessOrEqual : op == ">=" ? BinaryOperatorType.GreaterOrEqual
                        : op == "<" ? BinaryOperatorType.Less : op == ">" ? BinaryOperatorType.Greater : BinaryOperatorType.Equal;
                    return new BinaryOperator(left, ParseAdditive(), type);
                }
            }
            return left;
        }

        private CriteriaOperator ParseAdditive()
        {
            var left = ParseMultiplicative();
            while (true)
            {
                if (TryChar("+")) left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Plus);
                else if (PeekMinus()) { _pos++; left = new BinaryOperator(left, ParseMultiplicative(), BinaryOperatorType.Minus); }
                else return left;
            }
        }

        private bool PeekMinus() { SkipWs(); return _pos < _s.Length && _s[_pos] == '-'; }

        private CriteriaOperator ParseMultiplicative()
        {
            var left = ParseUnary();
            while (true)
            {
                if (TryChar("*")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Multiply);
                else if (TryChar("/")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Divide);
                else if (TryChar("%")) left = new BinaryOperator(left, ParseUnary(), BinaryOperatorType.Modulo);
                else return left;
            }
        }

        private CriteriaOperator ParseUnary()
        {
            SkipWs();
            if (_pos < _s.Length && _s[_pos] == '-' && !(_pos + 1 < _s.Length && char.IsDigit(_s[_pos + 1]))) { _pos++; return new UnaryOperator(UnaryOperatorType.Minus, ParseUnary()); }
            return ParsePrimary();
        }

        private CriteriaOperator ParsePrimary()
        {
            SkipWs();
            if (_pos >= _s.Length) throw new CriteriaParserException("Unexpected end of criteria");
            char c = _s[_pos];
            if (c == '(') { _pos++; var inner = ParseOr(); Expect(")"); return inner; }
            if (c == '[')
            {
                int end = _s.IndexOf(']', _pos);
                if (end < 0) throw new CriteriaParserException("']' expected");
                var name = _s.Substring(_pos + 1, end - _pos - 1);
                _pos = end + 1;
                return new OperandProperty(name);
            }
            if (c == '\'')
            {
                var sb = new StringBuilder();
                _pos++;
                while (true)
                {
                    if (_pos >= _s.Length) throw new CriteriaParserException("Unterminated string");
                    if (_s[_pos] == '\'') { if (_pos + 1 < _s.Length && _s[_pos + 1] == '\'') { sb.Append('\''); _pos += 2; continue; } _pos++; break; }
                    sb.Append(_s[_pos++]);
                }
                if (_pos < _s.Length && _s[_pos] == 'c' && sb.Length == 1) { _pos++; return new OperandValue(sb[0]); }
                return new OperandValue(sb.ToString());
            }
            if (c == '#')
            {
                // A date with no closing '#' throws ArgumentOutOfRangeException in this stub, not
                // the CriteriaParserException DevExpress raises for bad criteria text.
                int end = _s.IndexOf('#', _pos + 1);
                var d = DateTime.Parse(_s.Substring(_pos + 1, end - _pos - 1), CultureInfo.InvariantCulture);
                _pos = end + 1;
                return new OperandValue(d);
            }
            if (c == '{')
            {
                int end = _s.IndexOf('}', _pos);
                var g = Guid.Parse(_s.Substring(_pos + 1, end - _pos - 1));
                _pos = end + 1;
                return new OperandValue(g);
            }
            if (c == '?') { _pos++; return new OperandValue(_paramIndex < _params.Length ? _params[_paramIndex++] : null); }
            if (char.IsDigit(c) || c == '-' || c == '.')
            {
                int start = _pos;
                if (c == '-') _pos++;
                while (_pos < _s.Length && (char.IsDigit(_s[_pos]) || _s[_pos] == '.')) _pos++;
                var num = _s.Substring(start, _pos - start);
                if (_pos < _s.Length && char.ToLowerInvariant(_s[_pos]) == 'm') { _pos++; return new OperandValue(decimal.Parse(num, CultureInfo.InvariantCulture)); }
                if (_pos < _s.Length && _s[_pos] == 'L') { _pos++; return new OperandValue(long.Parse(num, CultureInfo.InvariantCulture)); }
                if (num.Contains(".")) return new OperandValue(double.Parse(num, CultureInfo.InvariantCulture));
                int i;
                if (int.TryParse(num, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return new OperandValue(i);
                return new OperandValue(long.Parse(num, CultureInfo.InvariantCulture));
            }
            if (char.IsLetter(c) || c == '_')
            {
                int start = _pos;
                while (_pos < _s.Length && (char.IsLetterOrDigit(_s[_pos]) || _s[_pos] == '_' || _s[_pos] == '.')) _pos++;
                var word = _s.Substring(start, _pos - start);
                if (word.Equals("True", StringComparison.OrdinalIgnoreCase)) return new OperandValue(true);
                if (word.Equals("False", StringComparison.OrdinalIgnoreCase)) return new OperandValue(false);
                if (word.Equals("Null", StringComparison.OrdinalIgnoreCase)) return new OperandValue(null);
                if (TryChar("("))
                {
                    var args = new List<CriteriaOperator>();
                    if (!TryChar(")")) { do args.Add(ParseOr()); while (TryChar(",")); Expect(")"); }
                    FunctionOperatorType ft;
                    if (Enum.TryParse(word, true, out ft) && ft != FunctionOperatorType.Custom && ft != FunctionOperatorType.None) return new FunctionOperator(ft, args.ToArray());
                    return new FunctionOperator(word, args.ToArray());
                }
                return new OperandProperty(word);
            }
            throw new CriteriaParserException("Unexpected character '" + c + "' at " + _pos);
        }
    }

    public class CriteriaParserException : Exception { public CriteriaParserException(string message) : base(message) { } }

    internal static class CriteriaEvaluator
    {
        public static bool IsTrue(object v) { return v is bool b && b; }

        public static object Eval(CriteriaOperator op, object row)
        {
            switch (op)
            {
                case null: return null;
                case OperandProperty p: return Data.DataHelper.GetValue(row, p.PropertyName);
                case OperandValue v: return v.Value;
                case GroupOperator g:
                    if (g.OperatorType == GroupOperatorType.And) return g.Operands.All(o => IsTrue(Eval(o, row)));
                    return g.Operands.Any(o => IsTrue(Eval(o, row)));
                case UnaryOperator u:
                    var uv = Eval(u.Operand, row);
                    switch (u.OperatorType)
                    {
                        case UnaryOperatorType.Not: return !IsTrue(uv);
                        case UnaryOperatorType.IsNull: return uv == null || uv == DBNull.Value;
                        case UnaryOperatorType.Minus: return uv == null ? null : (object)(-Convert.ToDecimal(uv));
                        // In this stub BitwiseNot returns the operand unchanged, while DevExpress
                        // inverts its bits.
                        default: return uv;
                    }
                case BinaryOperator b:
                    return Binary(b.OperatorType, Eval(b.LeftOperand, row), Eval(b.RightOperand, row));
                case InOperator i:
                    var left = Eval(i.LeftOperand, row);
                    return i.Operands.Any(o => Compare(left, Eval(o, row)) == 0);
                case BetweenOperator bt:
                    var t = Eval(bt.TestExpression, row);
                    return t != null && Compare(t, Eval(bt.BeginExpression, row)) >= 0 && Compare(t, Eval(bt.EndExpression, row)) <= 0;
                case FunctionOperator f:
                    return Function(f, row);
                // Aggregates and join operands throw NotSupportedException in this stub, while
                // DevExpress evaluates them against the row's collections.
                default:
                    throw new NotSupportedException(op.GetType().Name);
            }
        }

        private static object Function(FunctionOperator f, object row)
        {
            var args = f.Operands.Select(o => Eval(o, row)).ToArray();
            string S(int i) => Convert.ToString(args[i]) ?? string.Empty;
            switch (f.OperatorType)
            {
                case FunctionOperatorType.Contains: return args[0] != null && S(0).IndexOf(S(1), StringComparison.CurrentCultureIgnoreCase) >= 0;
                case FunctionOperatorType.StartsWith: return args[0] != null && S(0).StartsWith(S(1), StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.EndsWith: return args[0] != null && S(0).EndsWith(S(1), StringComparison.CurrentCultureIgnoreCase);
                case FunctionOperatorType.IsNullOrEmpty: return args[0] == null || S(0).Length == 0;
                case FunctionOperatorType.IsNull: return args.Length == 1 ? (object)(args[0] == null) : args[0] ?? args[1];
                case FunctionOperatorType.Upper: return args[0] == null ? null : S(0).ToUpper();
                case FunctionOperatorType.Lower: return args[0] == null ? null : S(0).ToLower();
                case FunctionOperatorType.Trim: return args[0] == null ? null : S(0).Trim();
                case FunctionOperatorType.Len: return args[0] == null ? null : (object)S(0).Length;
                case FunctionOperatorType.Concat: return string.Concat(args.Select(a => Convert.ToString(a)));
                case FunctionOperatorType.ToStr: return Convert.ToString(args[0]);
                case FunctionOperatorType.Iif: return IsTrue(args[0]) ? args[1] : args[2];
                case FunctionOperatorType.Now: return DateTime.Now;
                case FunctionOperatorType.Today: return DateTime.Today;
                // Substring, CharIndex, Replace and custom functions throw in this stub, while
                // DevExpress evaluates them.
                default: throw new NotSupportedException("Function " + f.OperatorType);
            }
        }

        private static object Binary(BinaryOperatorType t, object l, object r)
        {
            switch (t)
            {
                case BinaryOperatorType.Equal: return Compare(l, r) == 0;
                case BinaryOperatorType.NotEqual: return Compare(l, r) != 0;
                case BinaryOperatorType.Greater: return l != null && r != null && Compare(l, r) > 0;
                case BinaryOperatorType.Less: return l != null && r != null && Compare(l, r) < 0;
                case BinaryOperatorType.GreaterOrEqual: return l != null && r != null && Compare(l, r) >= 0;
                case BinaryOperatorType.LessOrEqual: return l != null && r != null && Compare(l, r) <= 0;
                case BinaryOperatorType.Like:
                    if (l == null) return false;
                    var pattern = "^" + Regex.Escape(Convert.ToString(r)).Replace("%", ".*").Replace("_", ".") + "$";
                    return Regex.IsMatch(Convert.ToString(l), pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                default:
                    if (l == null || r == null) return null;
                    if (t == BinaryOperatorType.Plus && (l is string || r is string)) return Convert.ToString(l) + Convert.ToString(r);
                    decimal a = Convert.ToDecimal(l), b = Convert.ToDecimal(r);
                    switch (t)
                    {
                        case BinaryOperatorType.Plus: return a + b;
                        case BinaryOperatorType.Minus: return a - b;
                        case BinaryOperatorType.Multiply: return a * b;
                        case BinaryOperatorType.Divide: return a / b;
                        case BinaryOperatorType.Modulo: return a % b;
                        // The bitwise operators reach this throw in this stub, while DevExpress
                        // evaluates them on integers.
                        default: throw new NotSupportedException(t.ToString());
                    }
            }
        }

        public static int Compare(object l, object r)
        {
            if (l == DBNull.Value) l = null;
            if (r == DBNull.Value) r = null;
            if (l == null || r == null) return l == null && r == null ? 0 : (l == null ? -1 : 1);
            // An enum against text (a filter "[Type]='User'") compares by its name, as DevExpress reads the text as the enum.
            if (l is Enum && r is string) l = l.ToString();
            if (r is Enum && l is string) r = r.ToString();
            if (l is Enum) l = Convert.ToInt64(l);
            if (r is Enum) r = Convert.ToInt64(r);
            if (IsNumber(l) && IsNumber(r)) return Convert.ToDecimal(l).CompareTo(Convert.ToDecimal(r));
            if (l is bool || r is bool)
            {
                bool lb, rb;
                if (bool.TryParse(Convert.ToString(l), out lb) && bool.TryParse(Convert.ToString(r), out rb)) return lb.CompareTo(rb);
            }
            if (l is DateTime ld && r is DateTime rd) return ld.CompareTo(rd);
            if (l.GetType() == r.GetType() && l is IComparable c) return c.CompareTo(r);
            return string.Compare(Convert.ToString(l, CultureInfo.InvariantCulture), Convert.ToString(r, CultureInfo.InvariantCulture), StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool IsNumber(object o) { return o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float || o is uint || o is ulong || o is ushort || o is sbyte; }
    }

    public class CriteriaToStringVisitResult { }
}

namespace DevExpress.Data
{
    using System.ComponentModel;
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

    // Reads a (possibly dotted) property of a row: data rows, dictionaries and objects.
    public static class DataHelper
    {
        public static object GetValue(object row, string name)
        {
            if (row == null || string.IsNullOrEmpty(name)) return null;
            foreach (var part in name.Split('.'))
            {
                if (row == null) return null;
                if (row is System.Data.DataRowView drv) { row = drv.Row.Table.Columns.Contains(part) ? drv[part] : null; }
                else if (row is System.Data.DataRow dr) { row = dr.Table.Columns.Contains(part) ? dr[part] : null; }
                else if (row is IDictionary d) { row = d.Contains(part) ? d[part] : null; }
                else
                {
                    var prop = TypeDescriptor.GetProperties(row).Find(part, true);
                    row = prop?.GetValue(row);
                }
                if (row == DBNull.Value) row = null;
            }
            return row;
        }

        public static void SetValue(object row, string name, object value)
        {
            if (row == null) return;
            if (row is System.Data.DataRowView drv) { drv[name] = value ?? DBNull.Value; return; }
            var prop = TypeDescriptor.GetProperties(row).Find(name, true);
            if (prop != null && !prop.IsReadOnly) prop.SetValue(row, value);
        }

        public static Type GetElementType(object list)
        {
            if (list is IListSource ls) list = ls.GetList();
            if (list is System.Data.DataView) return typeof(System.Data.DataRowView);
            var t = list?.GetType();
            if (t == null) return null;
            var en = t.GetInterfaces().Concat(new[] { t }).FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return en?.GetGenericArguments()[0];
        }
    }
}



namespace DevExpress.Data.Mask
{
    using System.Globalization;

    public abstract class MaskManager
    {
        public string DisplayText { get; protected set; } = string.Empty;
        public object EditValue { get; protected set; }
        public abstract void SetInitialEditText(string initialEditText);
    }

    // One element of a date-time mask (a day, hour, minute, ... part, or a literal).
    public class DateTimeMaskFormatElement
    {
        public DateTimeMaskFormatElement(string mask, DateTimeFormatInfo dateTimeFormatInfo) { Mask = mask; DateTimeFormatInfo = dateTimeFormatInfo; }
        public string Mask { get; }
        public DateTimeFormatInfo DateTimeFormatInfo { get; }
        public virtual int MaxValue => 59;
    }

    public class DateTimeMaskFormatElement_d : DateTimeMaskFormatElement { public DateTimeMaskFormatElement_d(string mask, DateTimeFormatInfo dtfi) : base(mask, dtfi) { } public override int MaxValue => 31; }
    public class DateTimeMaskFormatElement_h12 : DateTimeMaskFormatElement { public DateTimeMaskFormatElement_h12(string mask, DateTimeFormatInfo dtfi) : base(mask, dtfi) { } public override int MaxValue => 12; }
    public class DateTimeMaskFormatElement_Min : DateTimeMaskFormatElement { public DateTimeMaskFormatElement_Min(string mask, DateTimeFormatInfo dtfi) : base(mask, dtfi) { } }
    public class DateTimeMaskFormatElement_s : DateTimeMaskFormatElement { public DateTimeMaskFormatElement_s(string mask, DateTimeFormatInfo dtfi) : base(mask, dtfi) { } }
    public class DateTimeMaskFormatElementLiteral : DateTimeMaskFormatElement { public DateTimeMaskFormatElementLiteral(string mask, DateTimeFormatInfo dtfi) : base(mask, dtfi) { } }

    // The elements of a date-time mask such as "d.h.m.s": each run of one letter is an element, anything else a literal.
    public class DateTimeMaskFormatInfo
    {
        protected List<DateTimeMaskFormatElement> innerList = new List<DateTimeMaskFormatElement>();

        public DateTimeMaskFormatInfo(string mask, DateTimeFormatInfo dateTimeFormatInfo)
        {
            int i = 0;
            mask = mask ?? string.Empty;
            while (i < mask.Length)
            {
                int j = i;
                while (j < mask.Length && mask[j] == mask[i]) j++;
                var part = mask.Substring(i, j - i);
                switch (mask[i])
                {
                    case 'd': innerList.Add(new DateTimeMaskFormatElement_d(part, dateTimeFormatInfo)); break;
                    case 'h': innerList.Add(new DateTimeMaskFormatElement_h12(part, dateTimeFormatInfo)); break;
                    case 'm': innerList.Add(new DateTimeMaskFormatElement_Min(part, dateTimeFormatInfo)); break;
                    case 's': innerList.Add(new DateTimeMaskFormatElement_s(part, dateTimeFormatInfo)); break;
                    // Only lowercase d, h, m and s make elements in this stub. DevExpress also
                    // reads month, year, 24-hour and other specifiers, which become literals here.
                    default: innerList.Add(new DateTimeMaskFormatElementLiteral(part, dateTimeFormatInfo)); break;
                }
                i = j;
            }
        }

        public int Count => innerList.Count;
        public DateTimeMaskFormatElement this[int index] => innerList[index];
    }

    public class DateTimeMaskManagerCore : MaskManager
    {
        protected DateTimeMaskFormatInfo fFormatInfo;
        protected DateTimeFormatInfo fInitialDateTimeFormatInfo;
        private readonly bool _allowNull;

        public DateTimeMaskManagerCore(string mask, bool isOperatorMask, CultureInfo culture, bool allowNull)
        {
            fInitialDateTimeFormatInfo = (culture ?? CultureInfo.CurrentCulture).DateTimeFormat;
            fFormatInfo = new DateTimeMaskFormatInfo(mask, fInitialDateTimeFormatInfo);
            _allowNull = allowNull;
        }

        protected void KillCurrentElementEditor() { }

        protected void SetInitialEditValue(DateTime? value)
        {
            EditValue = value ?? (_allowNull ? (object)null : DateTime.MinValue);
        }

        public override void SetInitialEditText(string initialEditText)
        {
            DateTime d;
            SetInitialEditValue(DateTime.TryParse(initialEditText, fInitialDateTimeFormatInfo, DateTimeStyles.None, out d) ? d : (DateTime?)null);
        }
    }
}
