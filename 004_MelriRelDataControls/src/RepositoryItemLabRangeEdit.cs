/*
 * Repository item for the lab range editor, supplying a fixed regular-expression mask and
 * registering the editor pairing.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemLabRangeEdit : RepositoryItemTextEdit
    {
        public const string EditorName = "LabRangeEdit";
        static RepositoryItemLabRangeEdit()
        {
            Register();
        }

        public RepositoryItemLabRangeEdit() : base() { }

        /// <summary>
        /// Returns new MaskProperties on each read, built from LabRangeEdit.Edit_Mask, so changes
        /// made to the returned object do not persist; literals are dropped from the saved value
        /// and the mask also formats the display.
        /// </summary>
        public override DevExpress.XtraEditors.Mask.MaskProperties Mask
        {
            get
            {
                MaskProperties mp = new MaskProperties();
                mp.EditMask = LabRangeEdit.Edit_Mask;
                mp.MaskType = MaskType.Regular;
                mp.SaveLiteral = false;
                mp.UseMaskAsDisplayFormat = true;
                return mp;
            }
        }

        public override string EditorTypeName { get { return EditorName; } }

        public static void Register()
        {
            // The name "LabRangeEdit" matches what LabRangeEdit.EditorTypeName returns through
            // nameof.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                EditorName,
                typeof(LabRangeEdit),
                typeof(RepositoryItemLabRangeEdit),
                typeof(TextEditViewInfo),
                new TextEditPainter(),
                true));
        }
    }
}
