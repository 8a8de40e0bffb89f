/*
 * Text, date and memo editors that each carry a lab result FieldID and HL7 connection ID through
 * IPatientLabResultFieldID, so calling code can handle them alike.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Popup;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.DataControls
{
    public class PatientLabResultTextEdit : TextEdit, IPatientLabResultFieldID
    {
        /// <summary>
        /// Hidden from designer serialization, so these values are never written into form designer
        /// code and must be assigned at runtime.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FieldID FieldID { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HL7ConnectionID { get; set; }
    }

    /// <summary>
    /// Same two runtime-only properties as the text editor, on a DateEdit base.
    /// </summary>
    public class PatientLabResultDateEdit : DateEdit, IPatientLabResultFieldID
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FieldID FieldID { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HL7ConnectionID { get; set; }
    }

    public class PatientLabResultMemoEdit : MemoEdit, IPatientLabResultFieldID
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FieldID FieldID { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int HL7ConnectionID { get; set; }
    }
}
