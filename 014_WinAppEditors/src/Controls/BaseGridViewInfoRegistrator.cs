/*
 * Registers two grid view kinds with the grid control under the names BaseGridView and
 * BaseBandedGridView. When the grid asks for a view by that name, each registrator builds its
 * matching view bound to the given grid control.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace WinApp.Editors.Controls
{
    public class BaseGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "BaseGridView"; }
        }
          
        public override BaseView CreateView(GridControl grd)
        {
            return new BaseGridView(grd);
        }
    }

    public class BaseBandedGridViewInfoRegistrator : BandedGridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "BaseBandedGridView"; }
        }
         
        public override BaseView CreateView(GridControl grd)
        {
            return new BaseBandedGridView(grd);
        }
    }
}
