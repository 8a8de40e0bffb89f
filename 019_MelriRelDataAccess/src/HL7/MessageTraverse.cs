// Walks an HL7 message against a connection's segment layout; the HL7 connector (007) adds its constructors and walking members.
using HL7Lib.Base;

namespace MelriRel.DataAccess.HL7
{
    public partial class MessageTraverse
    {
        public HL7Message Message { get; protected set; }
    }
}
