/*
 * Fills a combo box with the keys of a language dictionary, replacing any earlier items; the
 * values are not used.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace WinApp.GeneralModules
{
    public class LanguageComboBox : ComboBox
    {
        public void Initialize(Dictionary<string, string> languages)
        {
            this.Items.Clear();
            foreach (var item in languages.Keys)
            {
                this.Items.Add(item);
            }
        }
    }
}
