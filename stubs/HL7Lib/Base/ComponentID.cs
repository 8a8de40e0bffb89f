// Stands in for HL7Lib (not served by any registry): the ID of a field, component or sub-component.
using System;
using System.Linq;

namespace HL7Lib.Base
{
    // "PID-3", "PID-3-1", "PID[2]-3-1", "PID-3-4-2" or without the segment "3-1" (dots may stand for the dashes);
    // every index counts from 1.
    public class ComponentID
    {
        private readonly string _sequence;

        public string SegmentName { get; }
        internal bool HasSegmentRepeatingIndex { get; }
        public int RepeatingSegmentIndex { get; } = 1;
        public int FieldIndex { get; }
        public int ComponentIndex { get; } = 1;
        internal int? SubComponentIndex { get; }

        public ComponentID(string id)
        {
            string[] parts = (id ?? string.Empty).Trim().Replace('.', '-').Split('-').Select(x => x.Trim()).ToArray();
            bool named = parts[0].Length > 0 && !char.IsDigit(parts[0][0]);
            string segment = named ? parts[0] : string.Empty;
            int bracket = segment.IndexOf('[');
            if (bracket >= 0)
            {
                HasSegmentRepeatingIndex = true;
                RepeatingSegmentIndex = int.Parse(segment.Substring(bracket + 1).TrimEnd(']'));
                segment = segment.Substring(0, bracket);
            }
            SegmentName = segment;
            int[] numbers = parts.Skip(named ? 1 : 0).Where(x => x.Length > 0).Select(int.Parse).ToArray();
            if (numbers.Length == 0)
            {
                throw new FormatException("No field in the HL7 ID '" + id + "'.");
            }
            FieldIndex = numbers[0];
            if (numbers.Length > 1)
            {
                ComponentIndex = numbers[1];
            }
            if (numbers.Length > 2)
            {
                SubComponentIndex = numbers[2];
            }
            _sequence = string.Join("-", numbers.Select(x => x.ToString()).ToArray());
        }

        public string IDWithoutSegmentRepeatingIndex => GetIDWithoutSegmentRepeatingIndex();

        public string IDWithSegName => HasSegmentRepeatingIndex ? SegmentName + "[" + RepeatingSegmentIndex + "]-" + _sequence : IDWithoutSegmentRepeatingIndex;

        public string GetIDWithoutSegmentRepeatingIndex()
        {
            return GetIDWithoutSegmentRepeatingIndex(SegmentName);
        }

        public string GetIDWithoutSegmentRepeatingIndex(string segmentName)
        {
            return segmentName + "-" + _sequence;
        }
    }
}
