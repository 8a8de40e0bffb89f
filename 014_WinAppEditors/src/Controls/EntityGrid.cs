/*
 * Grid control that uses EntityGridLayoutManager to save and restore layouts and registers
 * EntityGridView so the grid can create that view by its registered name.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace WinApp.Editors.Controls
{
    public class EntityGrid : BaseGrid
    {
        public override LayoutManagerBase LayoutManager
        {
            get { return new EntityGridLayoutManager(this); }
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new EntityGridViewInfoRegistrator());
        }
    }
}
