/*
 * Checks how HL7MessageType.GetMessageType reads a raw message's MSH header into a tuple whose
 * Item1 is the recognised message type and Item2 the parsed message. A known ORU and an SIU^S12
 * yield both parts, an unknown version keeps only the message, and text with no MSH yields
 * neither.
 */
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.FieldIDs;
using Xunit;

namespace MelriRel.BussinessManager.Tests
{
    public class HL7MessageTypeTests
    {
        [Fact]
        public void ReadsTheMessageTypeOfAnHL7FileFromItsMsh()
        {
            // A bare ORU stands for ORU_R01, the lab result message.
            var oru = HL7MessageType.GetMessageType("MSH|^~\\&|LAB|ACME|EHR|PRACTICE|20260106120000||ORU|LAB0042|P|2.5.1\rPID|1||1001^^^MRN||O'BRIEN^ANN");
            Assert.Equal(HL7MessageType.ORU_R01, oru.Item1.EventType);
            // The type read from the header must compare equal through == to an instance created
            // directly from the same event and the header's version.
            Assert.True(oru.Item1 == HL7MessageType.CreateInstance(HL7MessageType.ORU_R01, "2.5.1"));
            Assert.Same(FieldGroupID.TextLab, oru.Item1.GetMainFieldGroup(true));
            Assert.Single(oru.Item2.GetSegments("PID"));

            var siu = HL7MessageType.GetMessageType("MSH|^~\\&|SCH|ACME|EHR|PRACTICE|20260106120000||SIU^S12|S1|P|2.3");
            Assert.Equal(HL7MessageType.SIU_S12, siu.Item1.EventType);
            Assert.Contains(LytecFieldGroupID.Schedule, siu.Item1.GetRelatedFieldGroups(false));

            // An unknown version gives no type but keeps the message; text that is no HL7 gives neither.
            var unknownVersion = HL7MessageType.GetMessageType("MSH|^~\\&|SCH|ACME|EHR|PRACTICE|20260106120000||SIU^S12|S1|P|9.9");
            Assert.Null(unknownVersion.Item1);
            Assert.NotNull(unknownVersion.Item2);
            var broken = HL7MessageType.GetMessageType("not an HL7 message");
            Assert.Null(broken.Item1);
            Assert.Null(broken.Item2);
        }
    }
}
