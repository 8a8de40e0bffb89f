/*
 * A user control holding whichever document workspace is set active.
 */
using System.Windows.Forms;

namespace PaintDotNet
{
    public class AppWorkspace
        : UserControl
    {
        public DocumentWorkspace ActiveDocumentWorkspace { get; set; }
    }
}
