/*
 * Saves and restores the column layout of every GridView in one BaseGrid as XML files in the
 * current user's profile directory. RestoreLayout and SaveLayout build one file path per view,
 * then read or write it inside TryCatch. TryCatch ignores IO and access errors and hands other
 * errors to the exception helper. ID columns are hidden after each restore, and also when no
 * restore is allowed.
 */
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using WinApp.DataHelpers;
using System.Linq;
using System.Text;
using System;

namespace WinApp.Editors.Controls
{
    public class GridLayoutManager : LayoutManagerBase
    {
        private readonly BaseGrid _grid;

        public GridLayoutManager(BaseGrid grid)
        {
            this._grid = grid;
        }

        public override void RestoreLayout(Form frm)
        {
            // A restore is refused when the grid is not a layout control marked for saving, or
            // when its manager was already restored by a parent; ID columns are still hidden in
            // that case.
            if (!CanBeRestoredCore(this._grid))
            {
                HideIDColumns(this._grid);
                return;
            }

            foreach (var grv in this._grid.ViewCollection.OfType<GridView>())
            {
                var fileName = this.GetGridLayoutFilePath(grv, frm);
                if (!fileName.IsBlank())
                    TryCatch(() =>
                    {
                        // A missing file is not an error: the view keeps its current layout, and
                        // only the ID column is hidden.
                        if (IOHelper.ExistsFile(fileName))
                            grv.RestoreLayoutFromXml(fileName);
                        // In case IDColumn has been saved as visible.
                        HideIDColumn(grv);
                    });
            }
        }

        public override void SaveLayout(Form frm)
        {
            // Saving follows only the IsLayoutToBeSaved flag; the WasRestoredByParent check used
            // on restore does not apply here.
            if (_grid == null || !_grid.IsLayoutToBeSaved)
                return;

            foreach (var grv in this._grid.ViewCollection.OfType<GridView>())
            {
                var fileName = this.GetGridLayoutFilePath(grv, frm);
                if (!fileName.IsBlank())
                    TryCatch(() => grv.SaveLayoutToXml(fileName));
            }
        }

        protected string GetGridLayoutFilePath(GridView grv, Form frm)
        {
            var sb = new StringBuilder();
            // Walks up from the grid to the form, not including the form, and skips unnamed
            // parents. Each name is inserted at the front with a trailing dot, so a grid in panel
            // "pnl" inside tab "tab" with view "gv1" gives "tab.pnl.gv1".
            for (var parent = this._grid.Parent; parent != null && parent != frm; parent = parent.Parent)
            {
                if (string.IsNullOrEmpty(parent.Name)) continue;

                sb.Insert(0, ".");
                sb.Insert(0, parent.Name);
            }

            sb.Append(grv.Name);

            // Adds the form's type name as a prefix, replaces the name with an MD5 hash when it is
            // over 200 characters, and adds ".xml".
            return LayoutManagerBase.GetCompressedMD5FileName(sb.ToString(), frm);
        }

        private static void HideIDColumns(BaseGrid grid)
        {
            foreach (var grv in grid.ViewCollection.OfType<GridView>())
                HideIDColumn(grv);
        }

        private static void HideIDColumn(GridView grv)
        {
            // A plain GridView always has its ID column hidden; a BaseGridView has it hidden only
            // when HideIDColumnWhenLoading is set.
            var bgv = grv as BaseGridView;
            if (bgv != null && !bgv.HideIDColumnWhenLoading)
                return;
            var fieldName = "ID".ToLower();
            // Matches the field name "id" without regard to case, and hides only the first
            // matching column.
            var column = grv.Columns.FirstOrDefault(c => fieldName.Equals(c.FieldName, StringComparison.CurrentCultureIgnoreCase));
            if (column != null)
                column.Visible = false;
        }
    }
}
