/*
 * Checks HL7Lib's reading and writing of HL7 v2 text through two fixed sample messages and a few
 * hand-built strings. Each fact parses text into an HL7Message and reads values three ways: by ID
 * strings such as "PID-3-4-2", by segment and field index, or through the returned Segment, Field
 * and component objects. Writes happen by assigning a component's Value or a separator property,
 * and GetMessage then renders the tree back to text. The facts share only the two constants. The
 * file-splitting fact works in its own temporary folder and removes it in finally.
 */
using System;
using System.IO;
using System.Linq;
using HL7Lib.Base;
using Xunit;

namespace HL7Lib.Tests
{
    public class HL7MessageTests
    {
        /// <summary>
        /// Segments are joined by \r with no separator after the last one. PID-3 holds two
        /// repetitions split by ~, and the first carries subcomponents split by &amp;. PID-5
        /// contains the \S\ escape and PID-13 holds two phone repetitions.
        /// </summary>
        private const string AdtA04 =
            "MSH|^~\\&|REG|CLINIC|EHR|PRACTICE|20260105093000||ADT^A04|MSG0001|P|2.3\r" +
            "EVN|A04|20260105093000\r" +
            "PID|1||1001^^^MRN&1.2.3&ISO~555-12-3456^^^SSN||O\\S\\BRIEN^ANN^M||19600214|F|||12 MAIN ST^^SPRINGFIELD^IL^62701||(217)555-0100~(217)555-0199\r" +
            "PV1|1|O|CLINIC^101";

        /// <summary>
        /// Three OBX segments make ID lookups return one match per segment. The last OBX-5 mixes
        /// \.br\, which the test expects to survive verbatim, with \T\ (read as &amp;) and a
        /// trailing \E\ (read as a single backslash).
        /// </summary>
        private const string OruR01 =
            "MSH|^~\\&|LAB|ACME|EHR|PRACTICE|20260106120000||ORU^R01|LAB0042|P|2.5.1\r" +
            "PID|1||1001^^^MRN||O'BRIEN^ANN\r" +
            "OBR|1||ORD77|24323-8^COMPREHENSIVE METABOLIC PANEL^LN\r" +
            "OBX|1|NM|2345-7^GLUCOSE^LN||95|mg/dL|70-99|N\r" +
            "OBX|2|NM|2160-0^CREATININE^LN||1.4|mg/dL|0.6-1.2|H\r" +
            "OBX|3|TX|8251-1^NOTE^LN||Fasting\\.br\\sample \\T\\ repeat\\E\\";

        [Fact]
        public void ParsesAdtA04WithRepetitionsComponentsAndEscapes()
        {
            var message = new HL7Message(AdtA04);
            Segment pid = message.GetSegments("PID")[0];

            Assert.Equal(new[] { "MSH", "EVN", "PID", "PV1" }, message.Segments.Select(x => x.Name));
            Assert.Equal("ADT", message.GetByID("MSH-9-1")[0].Value);
            Assert.Equal("A04", message.GetByID("MSH-9.2")[0].Value);
            // Both sides go through the HL7Version conversion, so the check compares converted
            // versions rather than raw text.
            Assert.Equal((HL7Version)"2.3", (HL7Version)message.Segments[0].GetSingleField(12).Components[0].Value);
            // Segment-level GetByID returns one component instead of a list, and the \S\ escape is
            // decoded on read into a literal ^.
            Assert.Equal("O^BRIEN", pid.GetByID("PID-5-1").Value);
            // Without a subcomponent index the ID yields "MRN", the first subcomponent of
            // MRN&1.2.3&ISO in the first repetition only; the next line adds a fourth index to
            // pick subcomponent 2.
            Assert.Equal("MRN", pid.GetByID("PID-3-4").Value);
            Assert.Equal("1.2.3", pid.GetByID("PID-3-4-2").Value);
            // GetFields returns each repetition of field 3 as its own Field, in message order.
            Assert.Equal(new[] { "1001", "555-12-3456" }, pid.GetFields(3).Select(x => x.GetComponent(1).Value));
            // GetComponent takes 1-based component and subcomponent indexes: component 4,
            // subcomponent 1 of the second repetition is "SSN".
            Assert.Equal("SSN", pid.GetFields(3)[1].GetComponent(4, 1).Value);
            // Components is a 0-based list, unlike the 1-based GetComponent, so [0] is the first
            // component.
            Assert.Equal("(217)555-0199", pid.GetFields(13)[1].Components[0].Value);
            Assert.Equal("SPRINGFIELD", message.GetByID("PID-11-3").Single().Value);
            // A component links back through its Field to the very Segment instance it was read
            // from.
            Assert.Same(pid, pid.GetByID("PID-5-2").Field.Segment);
            // PID-5 has three components, so asking for the ninth returns null rather than
            // throwing.
            Assert.Null(pid.GetByID("PID-5-9"));
        }

        [Fact]
        public void ParsesOruR01WithRepeatedSegments()
        {
            var message = new HL7Message(OruR01);
            // With nothing changed, GetMessage reproduces the input exactly, escapes included.
            Assert.Equal(OruR01, message.GetMessage());

            // Without a segment index, "OBX-5" collects field 5 from every OBX, in order.
            Assert.Equal(new[] { "95", "1.4", "Fasting\\.br\\sample & repeat\\" }, message.GetByID("OBX-5").Select(x => x.Value));
            // The bracketed segment index is 1-based, so OBX[2] is the same segment that the
            // 0-based GetSegments("OBX")[1] returns on the next line.
            Assert.Equal("CREATININE", message.GetByID("OBX[2]-3-2").Single().Value);
            Assert.Equal("H", message.GetSegments("OBX")[1].GetSingleField(8).Components[0].Value);
            var id = new ComponentID("OBX[2]-3-2");
            Assert.Equal(("OBX", 2, 3, 2, "OBX-3-2", "OBX[2]-3-2"), (id.SegmentName, id.RepeatingSegmentIndex, id.FieldIndex, id.ComponentIndex, id.IDWithoutSegmentRepeatingIndex, id.IDWithSegName));
            // An ID without a bracketed index comes back unchanged.
            Assert.Equal("MSH-3-1", new ComponentID("MSH-3-1").GetIDWithoutSegmentRepeatingIndex("MSH"));
        }

        [Fact]
        public void WritesBackChangedComponentsSeparatorsAndNewSegments()
        {
            var message = new HL7Message(AdtA04);
            Assert.Equal(AdtA04, message.GetMessage());

            // The new value holds | and ^, so writing escapes them as \F\ and \S\ and it stays one
            // component.
            message.GetByID("PID-5-2")[0].Value = "ANN|MARIE^JR";
            // Setting subcomponent 2 replaces only the middle of MRN&1.2.3&ISO, leaving MRN and
            // ISO in place.
            message.GetByID("PID-3-4-2")[0].Value = "2.16.840";
            Assert.Contains("PID|1||1001^^^MRN&2.16.840&ISO~555-12-3456^^^SSN||O\\S\\BRIEN^ANN\\F\\MARIE\\S\\JR^M||", message.GetMessage());

            // After the change, every delimiter in the output follows the new separators,
            // including the encoding characters written after MSH, which become ^~\$.
            message.FieldSeparator = "#";
            message.SubComponentSeperator = "$";
            Assert.StartsWith("MSH#^~\\$#REG#CLINIC#", message.GetMessage());
            Assert.Contains("PID#1##1001^^^MRN$2.16.840$ISO~", message.GetMessage());
            Assert.Equal("#", message.GetByID("MSH-1")[0].Value);

            var skeleton = new HL7Message("MSH|^~\\&|||||||^||||||||||^^^^^||");
            skeleton.GetByID("MSH-3-1")[0].Value = "BelneTor";
            Segment pv1 = skeleton.AppendSegment("PV1");
            // The freshly appended PV1 still yields a field 3, and writing places it as the third
            // field with components "" and "B".
            Field field = pv1.GetFields(3)[0];
            field.Components[1].Value = "B";
            // The cloned repetition is written after ~ behind the original, giving ^B~C.
            pv1.Fields.CloneEmptyRepeatedField(field, RepeatStyle.Clone).Components[0].Value = "C";
            var segments = new SegmentCollection(pv1);
            // IncrementGroupID sets the grouped segment's GroupID to 1 without changing the
            // written text.
            segments.IncrementGroupID(skeleton);
            Assert.Equal("MSH|^~\\&|BelneTor\rPV1|||^B~C", skeleton.GetMessage());
            Assert.Equal(1, pv1.GroupID);
        }

        [Fact]
        public void WritesABackslashOfAValueAsAnEscapedEscapeCharacter()
        {
            const string text = "MSH|^~\\&|LAB||||||ORU^R01|1|P|2.5\rNTE|1||\\E\\H\\E\\ is text, \\H\\bold\\N\\ is not";
            var message = new HL7Message(text);
            // \E\H\E\ decodes to the literal text \H\, while \H\ and \N\ written without \E\ are
            // kept as they stand.
            Assert.Equal("\\H\\ is text, \\H\\bold\\N\\ is not", message.GetByID("NTE-3")[0].Value);
            Assert.Equal(text, message.GetMessage());

            // On write, each backslash in a value is escaped as \E\, so the text does not read
            // back as a highlight escape.
            message.GetByID("NTE-3")[0].Value = "\\H\\";
            Assert.EndsWith("NTE|1||\\E\\H\\E\\", message.GetMessage());
        }

        [Fact]
        public void SplitsAFileHoldingSeveralMessages()
        {
            // A unique folder per run keeps concurrent runs apart, and the finally block deletes
            // it recursively even when an assertion fails.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string path = Path.Combine(folder, "in.hl7");
                // The file mixes MLLP framing (a leading VT and a trailing FS CR), \r\n segment
                // endings, a blank line and a bare \n between messages.
                File.WriteAllText(path, "\v" + AdtA04.Replace("\r", "\r\n") + "\r\n\r\n" + OruR01 + "\n" + AdtA04 + "\x1c\r");

                var messages = SlimMessage.GetSplittedMessages(HL7Message.GetMessage(path));

                Assert.Equal(3, messages.Count);
                Assert.All(messages, x => Assert.StartsWith("MSH|", x.Message.ToString()));
                // Once parsed and rendered, the first split message equals AdtA04, so the \r\n
                // endings and framing bytes are not carried into the message.
                Assert.Equal(AdtA04, new HL7Message(messages[0].Message.ToString()).GetMessage());
                // The second message keeps its six segments, so the bare \n ended it instead of
                // merging it with the third message.
                Assert.Equal(6, new HL7Message(messages[1].Message.ToString()).Segments.Count);
                // GetSplittedPath names a file in the input's folder, and once that file exists
                // the next call returns a different name.
                string first = SlimMessage.GetSplittedPath(path);
                File.WriteAllText(first, messages[0].Message.ToString());
                Assert.NotEqual(first, SlimMessage.GetSplittedPath(path));
                Assert.Equal(folder, Path.GetDirectoryName(first));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void HandlesTheMalformedInputCallersCheck()
        {
            // Empty or whitespace-only text gives no segments and no matches instead of throwing.
            Assert.Empty(new HL7Message(string.Empty).Segments);
            Assert.Empty(new HL7Message(" \r\n").GetByID("MSH-9"));
            // Text not starting with MSH, or a bare MSH without separators, throws
            // FormatException.
            Assert.Throws<FormatException>(() => new HL7Message("PID|1||1001"));
            Assert.Throws<FormatException>(() => new HL7Message("MSH"));

            var bare = new HL7Message("MSH|^~\\&|LAB||||||ORU|1|P|9.9");
            Field msh9 = bare.Segments[0].GetSingleField(9);
            // MSH-9 has no component separator, yet component 2 reads as an empty string rather
            // than null.
            Assert.Equal(("ORU", ""), (msh9.Components[0].Value, msh9.Components[1].Value));
            // "9.9" is not a known version, so the conversion yields null.
            Assert.Null((HL7Version)bare.Segments[0].GetSingleField(12).Components[0].Value);
            Assert.Equal("", bare.Segments[0].GetSingleField(20).Components[0].Value);
            // Reading fields 12 and 20 added nothing, and the output still equals the input.
            Assert.Equal("MSH|^~\\&|LAB||||||ORU|1|P|9.9", bare.GetMessage());
        }
    }
}
