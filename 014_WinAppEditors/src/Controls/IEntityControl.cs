/*
 * Entity editor contract: load an IEntity, then end or cancel the edit, and report pending
 * changes.
 */
using DevExpress.XtraEditors;
using WinApp.DataAccess.Interfaces;

namespace WinApp.Editors.Controls
{
    public interface IEntityControl : IHasChangesGetterComponent
    {
        void LoadEntity(IEntity entity);
        void CancelEdit();
        void EndEdit();
    }


}
