using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace WinApp.Editors.Controls
{
    // The grid-cell settings of BaseLookUpEdit: null allowed, a combo and a clear button, no placeholder text.
    public class BaseRepositoryItemLookUpEdit : RepositoryItemLookUpEdit
    {
        public BaseRepositoryItemLookUpEdit()
        {
            AllowNullInput = DefaultBoolean.True;
            NullText = null;
            Buttons.Clear();
            Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo), new EditorButton(ButtonPredefines.Close) });
        }
    }
}
