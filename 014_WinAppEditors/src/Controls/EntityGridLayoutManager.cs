/*
 * Layout manager that, after the base class restores a grid layout, raises LayoutRestored on the
 * grid's main view when that view is an EntityGridView.
 */
using DevExpress.XtraGrid;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public class EntityGridLayoutManager : GridLayoutManager
    {
        readonly EntityGrid _grid;
        public EntityGridLayoutManager(EntityGrid grid) : base(grid)
        {
            this._grid = grid;
        }
        public override void RestoreLayout(Form frm)
        {
            base.RestoreLayout(frm);
            var mainView = _grid.MainView as EntityGridView;
            if (mainView != null)
            {
                mainView.RaiseLayoutRestored();
            }
        }
    }
}
