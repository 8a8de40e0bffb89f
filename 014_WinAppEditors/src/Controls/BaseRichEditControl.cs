/*
 * Tracks whether header or footer editing is active: the constructor subscribes to the start and
 * finish header-footer editing events, and their handlers set and clear IsCaretInHeaderFooter.
 */
using DevExpress.XtraRichEdit;
using System.ComponentModel;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BaseRichEditControl : RichEditControl
    {
        public BaseRichEditControl()
        {
            this.StartHeaderFooterEditing += this.richEditControl_StartHeaderFooterEditing;
            this.FinishHeaderFooterEditing += this.richEditControl_FinishHeaderFooterEditing;
        }

        /// <summary>
        /// Starts false and changes only through the two handlers, so it reflects whichever of the
        /// two events fired last.
        /// </summary>
        public bool IsCaretInHeaderFooter { get; private set; }

        private void richEditControl_StartHeaderFooterEditing(object sender, HeaderFooterEditingEventArgs e)
        {
            this.IsCaretInHeaderFooter = true;
        }

        private void richEditControl_FinishHeaderFooterEditing(object sender, HeaderFooterEditingEventArgs e)
        {
            this.IsCaretInHeaderFooter = false;
        }
    }
}
