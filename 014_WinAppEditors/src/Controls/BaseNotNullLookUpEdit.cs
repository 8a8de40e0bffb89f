using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using System.Windows.Forms;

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
            // attached there, so Delete is ignored in OnKeyDown below.
            this.Properties.Buttons.Clear();

            this.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });

            this.ResumeLayout(false);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
