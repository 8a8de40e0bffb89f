// Stands in for HL7Lib (not served by any registry): segment types, versions, encoding characters.
using System;
using System.Linq;

namespace HL7Lib
{
    public enum HL7SegmentType
    {
        Segment = 1,
        System = Segment,
        SegmentGroup = 2,
        Group = SegmentGroup,
        GROUP = SegmentGroup
    }

    public sealed class HL7Version
    {
        private static readonly HL7Version[] s_versions = new[] { "2.1", "2.2", "2.3", "2.3.1", "2.4", "2.5", "2.5.1", "2.6", "2.7", "2.7.1", "2.8", "2.8.1", "2.8.2" }
            .Select(x => new HL7Version(x)).ToArray();

        public string Version { get; }

        private HL7Version(string version)
        {
            Version = version;
        }

        public static explicit operator HL7Version(string version)
        {
            return version == null ? null : s_versions.FirstOrDefault(x => x.Version == version.Trim());
        }

        public static bool operator ==(HL7Version x, HL7Version y)
        {
            return Equals(x, y);
        }

        public static bool operator !=(HL7Version x, HL7Version y)
        {
            return !Equals(x, y);
        }

        public override bool Equals(object obj)
        {
            return obj is HL7Version other && other.Version == Version;
        }

        public override int GetHashCode()
        {
            return Version.GetHashCode();
        }

        public override string ToString()
        {
            return Version;
        }
    }

    public class EncodingCharacters
    {
        internal char FieldSeparator { get; }
        public char ComponentSeparator { get; }
        public char RepetitionSeparator { get; }
        public char EscapeCharacter { get; }
        public char SubcomponentSeparator { get; }

        // encodingCharacters is MSH-2 in its order: component, repetition, escape, sub-component.
        public EncodingCharacters(char fieldSeparator, string encodingCharacters)
        {
            string chars = (encodingCharacters ?? string.Empty) + "^~\\&".Substring(Math.Min(4, (encodingCharacters ?? string.Empty).Length));
            FieldSeparator = fieldSeparator;
            ComponentSeparator = chars[0];
            RepetitionSeparator = chars[1];
            EscapeCharacter = chars[2];
            SubcomponentSeparator = chars[3];
        }

        public override string ToString()
        {
            return new string(new[] { ComponentSeparator, RepetitionSeparator, EscapeCharacter, SubcomponentSeparator });
        }
    }
}
