using System.ComponentModel;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    // A text of checked diagnosis codes picked from a DiagnosisCodePopupContainerControl list below the editor.
    [ToolboxItem(true)]
    public class DiagnosisCodePopupContainerEdit : DXPopupContainerEdit
    {
        public DiagnosisCodePopupContainerEdit()
        {
            var popup = new DiagnosisCodePopupContainerControl();
            Properties.PopupControl = popup;
            popup.DrawHeaderCheckEdit();
        }

        [Browsable(false)]
        public DiagnosisCodePopupContainerControl PopupContainerControl => (DiagnosisCodePopupContainerControl)Properties.PopupControl;
    }
}
