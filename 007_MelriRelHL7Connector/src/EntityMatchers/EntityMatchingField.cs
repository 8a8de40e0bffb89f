// A matching rule with the message field it was applied to, so a rule is used once per field.
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.EntityMatchers
{
    public class EntityMatchingField
    {
        public EntityMatchingField(HL7ConnectionEntityMatching entityMatching, HL7Lib.Base.Field field)
        {
            EntityMatching = entityMatching;
            Field = field;
        }

        public HL7ConnectionEntityMatching EntityMatching { get; }

        public HL7Lib.Base.Field Field { get; }
    }
}
