/*
 * Combo box whose Initialize clears the list and then fills indexes 0 to 3 with the strings "100"
 * to "300", so calling it again adds no duplicates.
 */
using System.Windows.Forms;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class ResolutionComboBox : ComboBox
    {
        #region Methods

        public void Initialize() 
        {
            Items.Clear();

            Items.Insert(0, "100");
            Items.Insert(1, "150");
            Items.Insert(2, "200");
            Items.Insert(3, "300");
        }

        #endregion
    }
}
