// Stands in for System.Net.Json: JSON values, collections, a text parser and a writer.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Net.Json
{
    public static class JsonUtility
    {
        public static bool GenerateIndentedJsonText { get; set; } = true;

        internal static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (var c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else
                            sb.Append(c);
                        break;
                }
            }
            return sb.Append('"').ToString();
        }
    }

    public abstract class JsonObject
    {
        public string Name { get; set; }

        public bool IsNameEmpty => string.IsNullOrEmpty(Name);

        public abstract object GetValue();

        internal abstract void Write(StringBuilder sb, int indent);

        internal void WriteNamed(StringBuilder sb, int indent)
        {
            if (!IsNameEmpty)
                sb.Append(JsonUtility.Quote(Name)).Append(JsonUtility.GenerateIndentedJsonText ? ": " : ":");
            Write(sb, indent);
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            if (this is JsonCollection)
                Write(sb, 0);
            else
                WriteNamed(sb, 0);
            return sb.ToString();
        }
    }

    public class JsonStringValue : JsonObject
    {
        public JsonStringValue() { }
        public JsonStringValue(string value) { Value = value; }
        public JsonStringValue(string name, string value) { Name = name; Value = value; }
        public string Value { get; set; }
        public override object GetValue() => Value;
        internal override void Write(StringBuilder sb, int indent) => sb.Append(Value == null ? "null" : JsonUtility.Quote(Value));
    }

    public class JsonNumericValue : JsonObject
    {
        public JsonNumericValue() { }
        public JsonNumericValue(double value) { Value = value; }
        public JsonNumericValue(string name, double value) { Name = name; Value = value; }
        public double Value { get; set; }
        public override object GetValue() => Value;
        internal override void Write(StringBuilder sb, int indent) => sb.Append(Value.ToString("R", CultureInfo.InvariantCulture));
    }

    public class JsonBooleanValue : JsonObject
    {
        public JsonBooleanValue() { }
        public JsonBooleanValue(bool? value) { Value = value; }
        public JsonBooleanValue(string name, bool? value) { Name = name; Value = value; }
        public bool? Value { get; set; }
        public override object GetValue() => Value;
        internal override void Write(StringBuilder sb, int indent) => sb.Append(Value.HasValue ? (Value.Value ? "true" : "false") : "null");
    }

    public class JsonNullValue : JsonObject
    {
        public JsonNullValue() { }
        public JsonNullValue(string name) { Name = name; }
        public override object GetValue() => null;
        internal override void Write(StringBuilder sb, int indent) => sb.Append("null");
    }

    public abstract class JsonCollection : JsonObject, ICollection<JsonObject>
    {
        protected readonly List<JsonObject> Items = new List<JsonObject>();

        protected JsonCollection() { }
        protected JsonCollection(string name) { Name = name; }
        protected JsonCollection(IEnumerable<JsonObject> collection) { Items.AddRange(collection); }
        protected JsonCollection(string name, IEnumerable<JsonObject> collection) : this(collection) { Name = name; }

        protected abstract char Begin { get; }
        protected abstract char End { get; }
        protected abstract bool IsArray { get; }

        public int Count => Items.Count;
        public bool IsReadOnly => false;
        public void Add(JsonObject item) => Items.Add(item);
        public void Clear() => Items.Clear();
        public bool Contains(JsonObject item) => Items.Contains(item);
        public void CopyTo(JsonObject[] array, int arrayIndex) => Items.CopyTo(array, arrayIndex);
        public bool Remove(JsonObject item) => Items.Remove(item);
        public IEnumerator<JsonObject> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public JsonObject this[int index] { get => Items[index]; set => Items[index] = value; }
        public override object GetValue() => Items;

        internal override void Write(StringBuilder sb, int indent)
        {
            bool pretty = JsonUtility.GenerateIndentedJsonText;
            sb.Append(Begin);
            for (int i = 0; i < Items.Count; i++)
            {
                if (i > 0)
                    sb.Append(',');
                if (pretty)
                    sb.Append(Environment.NewLine).Append(' ', (indent + 1) * 2);
                if (IsArray)
                    Items[i].Write(sb, indent + 1);
                else
                    Items[i].WriteNamed(sb, indent + 1);
            }
            if (pretty && Items.Count > 0)
                sb.Append(Environment.NewLine).Append(' ', indent * 2);
            sb.Append(End);
        }
    }

    public class JsonObjectCollection : JsonCollection
    {
        public JsonObjectCollection() { }
        public JsonObjectCollection(string name) : base(name) { }
        public JsonObjectCollection(IEnumerable<JsonObject> collection) : base(collection) { }
        public JsonObjectCollection(string name, IEnumerable<JsonObject> collection) : base(name, collection) { }
        protected override char Begin => '{';
        protected override char End => '}';
        protected override bool IsArray => false;
        public JsonObject this[string name] => Items.FirstOrDefault(x => x.Name == name);
    }

    public class JsonArrayCollection : JsonCollection
    {
        public JsonArrayCollection() { }
        public JsonArrayCollection(string name) : base(name) { }
        public JsonArrayCollection(IEnumerable<JsonObject> collection) : base(collection) { }
        public JsonArrayCollection(string name, IEnumerable<JsonObject> collection) : base(name, collection) { }
        protected override char Begin => '[';
        protected override char End => ']';
        protected override bool IsArray => true;
    }

    public class JsonTextParser
    {
        private string _s;
        private int _i;

        public JsonObject Parse(string text)
        {
            _s = text ?? throw new ArgumentNullException(nameof(text));
            _i = 0;
            var result = ParseValue(null);
            SkipWhite();
            if (_i < _s.Length)
                throw Error("Unexpected text after the JSON value");
            return result;
        }

        private FormatException Error(string message) => new FormatException(message + " at position " + _i + ".");

        private void SkipWhite()
        {
            while (_i < _s.Length && char.IsWhiteSpace(_s[_i]))
                _i++;
        }

        private char Peek()
        {
            SkipWhite();
            if (_i >= _s.Length)
                throw Error("Unexpected end of JSON text");
            return _s[_i];
        }

        private void Expect(char c)
        {
            if (Peek() != c)
                throw Error("'" + c + "' expected");
            _i++;
        }

        private JsonObject ParseValue(string name)
        {
            char c = Peek();
            if (c == '{')
            {
                _i++;
                var obj = new JsonObjectCollection(name);
                if (Peek() == '}') { _i++; return obj; }
                while (true)
                {
                    if (Peek() != '"')
                        throw Error("Member name expected");
                    string member = ParseString();
                    Expect(':');
                    obj.Add(ParseValue(member));
                    if (Peek() == ',') { _i++; continue; }
                    Expect('}');
                    return obj;
                }
            }
            if (c == '[')
            {
                _i++;
                var array = new JsonArrayCollection(name);
                if (Peek() == ']') { _i++; return array; }
                while (true)
                {
                    array.Add(ParseValue(null));
                    if (Peek() == ',') { _i++; continue; }
                    Expect(']');
                    return array;
                }
            }
            if (c == '"')
                return new JsonStringValue(name, ParseString());
            if (Word("true"))
                return new JsonBooleanValue(name, true);
            if (Word("false"))
                return new JsonBooleanValue(name, false);
            if (Word("null"))
                return new JsonNullValue(name);

            int start = _i;
            while (_i < _s.Length && "+-0123456789.eE".IndexOf(_s[_i]) >= 0)
                _i++;
            if (start == _i || !double.TryParse(_s.Substring(start, _i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
            {
                _i = start;
                throw Error("Value expected");
            }
            return new JsonNumericValue(name, d);
        }

        private bool Word(string word)
        {
            if (string.CompareOrdinal(_s, _i, word, 0, word.Length) != 0)
                return false;
            _i += word.Length;
            return true;
        }

        private string ParseString()
        {
            Expect('"');
            var sb = new StringBuilder();
            while (true)
            {
                if (_i >= _s.Length)
                    throw Error("Unterminated string");
                char c = _s[_i++];
                if (c == '"')
                    return sb.ToString();
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (_i >= _s.Length)
                    throw Error("Unterminated string");
                char e = _s[_i++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (_i + 4 > _s.Length)
                            throw Error("Bad unicode escape");
                        sb.Append((char)Convert.ToInt32(_s.Substring(_i, 4), 16));
                        _i += 4;
                        break;
                    default: sb.Append(e); break;
                }
            }
        }
    }
}
