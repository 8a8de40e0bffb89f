/*
 * Shows an entity's name in a disabled, read-only text box that never takes a tab stop; a null
 * entity clears the text.
 */
using DevExpress.XtraEditors;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    public class LabelTextEdit : TextEdit
    {
        public LabelTextEdit() : base()
        {
            this.Enabled = false;
            this.Properties.ReadOnly = true;
        }

        public void SetValues(IDNameCodeEntity entity)
        {
            this.EditValue = entity?.Name;
        }

        public override bool TabStop
        {
            get { return false; }
        }
    }
}
