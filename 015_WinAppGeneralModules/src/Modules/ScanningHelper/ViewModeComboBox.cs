/*
 * Combo box that offers five grid sizes, from 1 x 1 to 5 x 5, and applies the selected one to a
 * Dynamsoft DSViewer. Call Initialize before SetViewMode, because SetViewMode maps SelectedIndex
 * position by position onto those five entries.
 */
using System.Windows.Forms;

using Dynamsoft.Forms;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class ViewModeComboBox : ComboBox
    {
        #region Methods

        public void Initialize()
        {
            Items.Clear();

            Items.Insert(0, "1 x 1");
            Items.Insert(1, "2 x 2");
            Items.Insert(2, "3 x 3");
            Items.Insert(3, "4 x 4");
            Items.Insert(4, "5 x 5");
        }

        public void SetViewMode(DSViewer dsViewer)
        {
            switch (SelectedIndex)
            {
                // Index 0 (1 x 1) and any unmatched index pass -1, -1 rather than 1, 1. This
                // includes -1, which is the index when nothing is selected. Index 2, for example,
                // passes 3, 3.
                case 0:
                    dsViewer.SetViewMode(-1, -1);
                    break;
                case 1:
                    dsViewer.SetViewMode(2, 2);
                    break;
                case 2:
                    dsViewer.SetViewMode(3, 3);
                    break;
                case 3:
                    dsViewer.SetViewMode(4, 4);
                    break;
                case 4:
                    dsViewer.SetViewMode(5, 5);
                    break;
                default:
                    dsViewer.SetViewMode(-1, -1);
                    break;
            }
        }

        #endregion
    }
}
