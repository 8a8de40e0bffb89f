// One value to check against health maintenance rules: the kind of item, the field and the value (see HMReferenceIDValueCollection).
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataAccess.Accessor.Guides
{
    public class HMFilter
    {
        public HMFilter(HMItemTypes itemType, int fieldID, object value)
        {
            ItemType = itemType;
            FieldID = fieldID;
            Value = value;
        }

        public HMItemTypes ItemType { get; }

        public int FieldID { get; }

        public object Value { get; }
    }
}
