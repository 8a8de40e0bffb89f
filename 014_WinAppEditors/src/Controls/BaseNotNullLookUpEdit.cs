using DevExpress.XtraEditors.Controls;
using System.ComponentModel;

namespace WinApp.Editors.Controls
{
    /// <summary>
    /// Lookup that does not allow null input.
    /// </summary>
    [ToolboxItem(false)]
    public class BaseNotNullLookUpEdit : BaseLookUpEdit
    {
        public BaseNotNullLookUpEdit()
            : base()
        {
            this.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.Properties.NullText = null;

            this.SuspendLayout();

            // Drops the Close button added by the base class. The Delete key handler is still
            // attached there, so Delete can still clear the value.
            this.Properties.Buttons.Clear();

            this.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });

            this.ResumeLayout(false);
        }
    }
}
