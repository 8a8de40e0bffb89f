// Stands in for HL7Lib (not served by any registry): an HL7 v2 message, parsed from and written back to text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace HL7Lib.Base
{
    public class HL7Message
    {
        private int _groupID;
        private EncodingCharacters _encoding = new EncodingCharacters('|', "^~\\&");
        private readonly string _parsedEncoding;

        public SegmentCollection Segments { get; } = new SegmentCollection();

        // Blank text gives a message without segments; other text must begin with an MSH segment.
        public HL7Message(string message)
        {
            var lines = (RemoveStartingControlChars(message) ?? string.Empty).Split('\r', '\n').Where(x => x.Trim().Length > 0).ToList();
            if (lines.Count == 0)
            {
                return;
            }
            string msh = lines[0];
            if (!msh.StartsWith("MSH") || msh.Length < 4)
            {
                throw new FormatException("An HL7 message must begin with an MSH segment.");
            }
            int end = msh.IndexOf(msh[3], 4);
            _encoding = new EncodingCharacters(msh[3], end < 0 ? msh.Substring(4) : msh.Substring(4, end - 4));
            _parsedEncoding = FieldSeparator + _encoding;

            foreach (string line in lines)
            {
                string[] fields = line.Split(_encoding.FieldSeparator);
                Segment segment = AppendSegment(fields[0]);
                bool isMSH = fields[0] == "MSH";
                if (isMSH)
                {
                    segment.Fields.Add(new Field(1, new Component(FieldSeparator)));
                    segment.Fields.Add(new Field(2, new Component(_encoding.ToString())));
                }
                for (int i = isMSH ? 2 : 1; i < fields.Length; i++)
                {
                    foreach (string repetition in fields[i].Split(_encoding.RepetitionSeparator))
                    {
                        segment.Fields.Add(ParseField(isMSH ? i + 1 : i, repetition));
                    }
                }
            }
        }

        public string FieldSeparator
        {
            get { return _encoding.FieldSeparator.ToString(); }
            set { SetEncoding(value, 0); }
        }

        public string ComponentSeperator
        {
            get { return _encoding.ComponentSeparator.ToString(); }
            set { SetEncoding(value, 1); }
        }

        public string RepeatFieldSeperator
        {
            get { return _encoding.RepetitionSeparator.ToString(); }
            set { SetEncoding(value, 2); }
        }

        public string EscapeCharacter
        {
            get { return _encoding.EscapeCharacter.ToString(); }
            set { SetEncoding(value, 3); }
        }

        public string SubComponentSeperator
        {
            get { return _encoding.SubcomponentSeparator.ToString(); }
            set { SetEncoding(value, 4); }
        }

        private void SetEncoding(string value, int position)
        {
            char[] chars = (FieldSeparator + _encoding).ToCharArray();
            chars[position] = value[0];
            _encoding = new EncodingCharacters(chars[0], new string(chars, 1, 4));
            foreach (Segment msh in GetSegments("MSH"))
            {
                msh.GetSingleField(1).Components[0].Value = FieldSeparator;
                msh.GetSingleField(2).Components[0].Value = _encoding.ToString();
            }
        }

        public IList<Segment> GetSegments(string name)
        {
            return Segments.Where(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        // IDs like "MSH-3-1", "PID-5", "OBX[2]-5-1" or "PID-3-4-2": one component per segment of that name
        // (only the n-th such segment when the ID carries [n]).
        public IList<Component> GetByID(string id)
        {
            var componentID = new ComponentID(id);
            var segments = GetSegments(componentID.SegmentName);
            if (componentID.HasSegmentRepeatingIndex)
            {
                segments = segments.Skip(componentID.RepeatingSegmentIndex - 1).Take(1).ToList();
            }
            return segments.Select(x => x.GetByID(id)).Where(x => x != null).ToList();
        }

        public Segment AppendSegment(string name)
        {
            var segment = new Segment(name) { Message = this };
            Segments.Add(segment);
            return segment;
        }

        internal int NextGroupID()
        {
            return ++_groupID;
        }

        public string GetMessage()
        {
            return string.Join("\r", Segments.Select(WriteSegment).ToArray());
        }

        public static string GetMessage(string path)
        {
            return RemoveStartingControlChars(File.ReadAllText(path));
        }

        public static string RemoveStartingControlChars(string message)
        {
            int start = 0;
            while (message != null && start < message.Length && (char.IsControl(message[start]) || message[start] == '\uFEFF'))
            {
                start++;
            }
            return message?.Substring(start);
        }

        #region Parsing and writing

        private Field ParseField(int index, string text)
        {
            var components = new List<Component>();
            foreach (string component in text.Split(_encoding.ComponentSeparator))
            {
                string[] subs = component.Split(_encoding.SubcomponentSeparator);
                var item = new Component(Unescape(subs[0])) { Raw = subs[0] };
                if (subs.Length > 1)
                {
                    item.SetSubComponents(subs.Select(x => new Component(Unescape(x)) { Raw = x }));
                }
                components.Add(item);
            }
            return new Field(index, components.ToArray());
        }

        private string WriteSegment(Segment segment)
        {
            bool isMSH = segment.Name == "MSH";
            var parts = new List<string> { segment.Name };
            int last = segment.Fields.Select(x => x.Index ?? 0).DefaultIfEmpty(0).Max();
            for (int index = isMSH ? 3 : 1; index <= last; index++)
            {
                int i = index;
                parts.Add(string.Join(RepeatFieldSeperator, segment.Fields.Where(x => x.Index == i).Select(WriteField).ToArray()));
            }
            while (parts.Count > 1 && parts[parts.Count - 1].Replace(RepeatFieldSeperator, string.Empty).Length == 0)
            {
                parts.RemoveAt(parts.Count - 1);
            }
            if (isMSH)
            {
                parts.Insert(1, _encoding.ToString());
            }
            return string.Join(FieldSeparator, parts.ToArray());
        }

        private string WriteField(Field field)
        {
            return JoinTrimmed(field.Components.Select(x => x.SubComponents == null
                ? Escape(x)
                : JoinTrimmed(x.SubComponents.Select(Escape), SubComponentSeperator)), ComponentSeperator);
        }

        private static string JoinTrimmed(IEnumerable<string> values, string separator)
        {
            var list = values.ToList();
            while (list.Count > 0 && list[list.Count - 1].Length == 0)
            {
                list.RemoveAt(list.Count - 1);
            }
            return string.Join(separator, list.ToArray());
        }

        // \F\ \S\ \T\ \R\ \E\ become the separators they name; other escape sequences (\X..\, \.br\, ...) stay as they are.
        private string Unescape(string text)
        {
            char e = _encoding.EscapeCharacter;
            if (text.IndexOf(e) < 0)
            {
                return text;
            }
            var sb = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                int end = text[i] == e ? text.IndexOf(e, i + 1) : -1;
                if (end < 0)
                {
                    sb.Append(text[i]);
                    continue;
                }
                int known = end == i + 2 ? "FSTRE".IndexOf(text[i + 1]) : -1;
                sb.Append(known < 0 ? text.Substring(i, end - i + 1) : (FieldSeparator + ComponentSeperator + SubComponentSeperator + RepeatFieldSeperator + EscapeCharacter)[known].ToString());
                i = end;
            }
            return sb.ToString();
        }

        // A component read from the message and left unchanged is written as it was read; other values escape
        // their separators and every escape character (a backslash is written \E\).
        private string Escape(Component component)
        {
            if (component.Raw != null && FieldSeparator + _encoding == _parsedEncoding)
            {
                return component.Raw;
            }
            string value = component.Value ?? string.Empty;
            string separators = FieldSeparator + ComponentSeperator + SubComponentSeperator + RepeatFieldSeperator + EscapeCharacter;
            var sb = new StringBuilder();
            foreach (char c in value)
            {
                int known = separators.IndexOf(c);
                sb.Append(known < 0 ? c.ToString() : EscapeCharacter + "FSTRE"[known] + EscapeCharacter);
            }
            return sb.ToString();
        }

        #endregion
    }
}
