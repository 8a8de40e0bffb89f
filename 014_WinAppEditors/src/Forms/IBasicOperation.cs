/*
 * Form-level save, cancel, refresh and close commands; only save returns an OperationResult.
 */
namespace WinApp.Editors.Forms
{
    public interface IBasicOperation
    {
        OperationResult ISave();
        void ICancel();
        void IRefresh();
        void IClose();
    }
}
