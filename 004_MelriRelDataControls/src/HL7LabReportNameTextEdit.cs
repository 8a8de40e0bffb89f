/*
 * Declares a toolbox-visible text edit that adds nothing to LabelTextEdit beyond its own type.
 */
using System.Windows.Forms;
using System.ComponentModel;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    [ToolboxItem(true)]
    public class HL7LabReportNameTextEdit : LabelTextEdit
    {
        public HL7LabReportNameTextEdit()
        {

        }
    }
}
