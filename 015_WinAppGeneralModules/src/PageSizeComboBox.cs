/*
 * Fills a combo box with eight named page sizes, each carrying a numeric value, restricts it to
 * list-only selection and preselects A4. Items are appended without clearing, so each further call
 * adds the eight again.
 */
using System.Windows.Forms;
using WinApp.GeneralModules.Modules.ScanningHelper;

namespace WinApp.GeneralModules
{
    public class PageSizeComboBox : ComboBox
    {
        public void Initialize()
        {
            this.Items.Add(new PageSizeInfo { Name = "A3", Value = 11 });
            this.Items.Add(new PageSizeInfo { Name = "A4", Value = 1 });
            this.Items.Add(new PageSizeInfo { Name = "A5", Value = 5 });
            this.Items.Add(new PageSizeInfo { Name = "B4", Value = 6 });
            this.Items.Add(new PageSizeInfo { Name = "Business Letter", Value = 3 });
            this.Items.Add(new PageSizeInfo { Name = "Business Legal", Value = 4 });
            this.Items.Add(new PageSizeInfo { Name = "Business Card", Value = 53 });
            this.Items.Add(new PageSizeInfo { Name = "Max Size", Value = 54 });
            ValueMember = "Value";
            // DisplayMember names PageSizeInfo's Name property, so each entry is shown by its
            // name.
            DisplayMember = "Name";
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            // Index 1 is the A4 entry, which becomes the default selection.
            this.SelectedIndex = 1;
        }
    }
}
