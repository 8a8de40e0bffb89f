// The internal field a sequence mapping names: "120" is field 120, "120_7" is nested field 7 of field 120.
using System;
using System.Linq;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataAccess.HL7
{
    public partial class ConcatenateFieldID
    {
        /// <summary>
        /// For "120_7", parts is ["120", "7"]: field 120 is cast as the parent, then ID 7 is looked
        /// up among its NestedFieldIDs. Null or "" gives parts [""], which fails TryParse and
        /// throws FormatException, as does "1_2_3". An unknown parent ID throws
        /// InvalidCastException from the cast instead. A non-numeric nested part throws from
        /// int.Parse.
        /// </summary>
        public ConcatenateFieldID(string internalFieldID)
        {
            string[] parts = (internalFieldID ?? string.Empty).Split('_');
            if (parts.Length < 1 || parts.Length > 2 || !int.TryParse(parts[0], out int parentID))
            {
                throw new FormatException("Not an internal field ID: " + internalFieldID);
            }
            ParentFieldID = (FieldID)parentID;
            FieldID = ParentFieldID;
            if (parts.Length == 2)
            {
                int nestedID = int.Parse(parts[1]);
                FieldID = (ParentFieldID as INestedFieldID)?.NestedFieldIDs?.FirstOrDefault(x => x.ID == nestedID)
                    ?? throw new FormatException("Field " + parentID + " has no nested field " + nestedID + ".");
            }
        }

        // Equals FieldID for a top-level field.
        public FieldID ParentFieldID { get; }

        /// <summary>
        /// For "120_7" this is nested field 7. For "120" it is the same object as ParentFieldID.
        /// </summary>
        public FieldID FieldID { get; }
    }
}
