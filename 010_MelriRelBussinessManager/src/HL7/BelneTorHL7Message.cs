// An HL7 file's message as the connector reads it: HL7Lib's message parsed from the file text.
using HL7Lib.Base;

namespace MelriRel.BussinessManager.HL7
{
    public partial class BelneTorHL7Message : HL7Message
    {
        public BelneTorHL7Message(string message)
            : base(message)
        {
        }
    }
}
