namespace WinApp.Editors.Forms
{
    // The OK/Cancel dialog whose button panel, pnlOkCancel, derived dialogs lay out in their designer code.
    public class OKCancelDialog : OKCancelFixedDialog
    {
    }
}
