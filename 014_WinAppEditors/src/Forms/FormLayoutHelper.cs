/*
 * Saves or restores the grid layouts of the form and every descendant ILayoutControl, starting
 * with the form when it implements the interface.
 */
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;

namespace WinApp.Editors.Forms {
    public static class FormLayoutHelper {
        public static void SaveOrRestoreGridLayout(Form frm, bool isSave) {
            // Only implementers that are Controls are kept, since each is cast to Control.
            var list = frm.Descendants<ILayoutControl>().Where(c =>c is Control).ToList();
            var c2 = frm as ILayoutControl;
            if ( c2 != null )
                list.Insert(0, c2);

            foreach ( var c in list ) {
                var ctrl = c as Control;
                if ( isSave ) {
                    c.LayoutManager?.SaveLayout(ctrl?.FindForm());
                } else {
                    // Layout is suspended during restore and resumed in finally, even if
                    // RestoreLayout throws.
                    ctrl?.SuspendLayout();
                    try {
                        c.LayoutManager?.RestoreLayout(ctrl?.FindForm());
                    }
                    finally {
                        ctrl?.ResumeLayout();
                    }
                }
            }
        }
    }
}
