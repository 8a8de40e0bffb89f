// Stands in for ExtendedRichTextBox: RichTextBoxPrintCtrl is a RichTextBox (its printing is called by no one here).
using System.Windows.Forms;

namespace ExtendedRichTextBox
{
    public class RichTextBoxPrintCtrl : RichTextBox
    {
    }
}
