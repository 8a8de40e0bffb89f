/*
 * Declares a lab result field ID and an HL7 connection ID. Both are hidden from designer
 * serialization, so designer-generated code never persists them.
 */
using System.ComponentModel;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataControls
{
    public interface IPatientLabResultFieldID
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        FieldID FieldID { set; get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        int HL7ConnectionID { get; set; }
    }
}
