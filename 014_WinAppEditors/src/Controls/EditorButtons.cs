using DevExpress.XtraEditors.Controls;

namespace WinApp.Editors.Controls
{
    // The browse ("...") button of a button edit; BaseButtonEdit treats index 0 as browse.
    public class BrowserEditorButton : EditorButton
    {
        public static BrowserEditorButton CreateInstance()
        {
            var button = new BrowserEditorButton();
            button.SetProperties();
            return button;
        }

        public void SetProperties()
        {
            Kind = ButtonPredefines.Ellipsis;
            ToolTip = "Browse";
        }
    }

    // The clear button of a button edit; BaseButtonEdit treats index 1 as clear.
    public class ClearEditorButton : EditorButton
    {
        public static ClearEditorButton CreateInstance()
        {
            var button = new ClearEditorButton();
            button.SetProperties();
            return button;
        }

        public void SetProperties()
        {
            Kind = ButtonPredefines.Delete;
            ToolTip = "Clear";
        }
    }
}
