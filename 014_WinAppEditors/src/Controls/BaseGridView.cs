/*
 * Read-only grid view base that adds change tracking, a row-count badge in the footer, read-only
 * cell coloring, a row double-click event, and moving rows by swapping SortOrder values. The
 * constructor sets the options and wires every handler. Mouse-down stores the click point that the
 * double-click handler later hit-tests. HasChanges is set here only on cell value changes, and
 * callers reset it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraGrid;
using WinApp.UICommon;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BaseGridView : GridView, IHasChangesComponent
    {
        /// <summary>
        /// Static, so the color computed from the skin of the first view that reads it is reused by
        /// every BaseGridView.
        /// </summary>
        private static Color? _readOnlyBackColor;

        [System.ComponentModel.DefaultValue(true)] 
        public bool HideIDColumnWhenLoading { get; set; } = true;

        /// <summary>
        /// Last mouse-down point; the DoubleClick handler gets plain EventArgs, so it hit-tests
        /// this stored point instead.
        /// </summary>
        private int _xPos;
        private int _yPos;
        protected override string ViewName { get; } = "BaseGridView";

        /// <summary>
        /// NotToUseDefaultBackColor clears this and nothing sets it back, so grv_GetRowCellStyle
        /// then leaves every cell's appearance alone.
        /// </summary>
        private bool _useDefaultBackColor = true;

        public BaseGridView() : this(null)
        {

        }

        public BaseGridView(GridControl grid)
            : base(grid)
        {
            OptionsFilter.AllowColumnMRUFilterList = true;
            OptionsFilter.AllowMRUFilterList = true;
            OptionsBehavior.Editable = false;
            OptionsBehavior.ReadOnly = true;
            OptionsView.ShowFooter = false;

            MouseDown -= grv_MouseDown;
            DoubleClick -= grv_DoubleClick;
            MouseDown += grv_MouseDown;
            DoubleClick += grv_DoubleClick;

            this.KeyDown += grv_KeyDown;
            InvalidRowException += grv_InvalidRowException;
            CellValueChanged += grv_CellValueChanged;

            this.CustomDrawFooter += grv_CustomDrawFooter;
            RowCellStyle += grv_GetRowCellStyle;

        }

        private void grv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // A row that fails validation shows no message and throws no exception.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void grv_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            HasChanges = true;
        }


        /// <summary>
        /// Runs only while the footer is shown, which the constructor turns off, so ShowFooter must
        /// be enabled for the badge to appear.
        /// </summary>
        private void grv_CustomDrawFooter(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView grv = sender as GridView;
            e.Painter.DrawObject(e.Info);
            GridViewInfo info = grv.GetViewInfo() as GridViewInfo;

            FooterCellInfoArgs elem = new FooterCellInfoArgs(e.Cache);
            elem.Appearance.Assign(grv.PaintAppearance.FooterPanel);

            // The badge spans the indicator width and the footer height, shrunk 3 pixels per side:
            // a 40-wide, 20-high area becomes 34 by 14 at offset (3, 3).
            Rectangle r = new Rectangle(e.Bounds.X, e.Bounds.Y, info.ViewRects.IndicatorWidth, e.Bounds.Height);
            r.Inflate(-3, -3);

            elem.Bounds = r; 
            elem.DisplayText =  string.Format("{0}", grv.DataRowCount);

            info.Painter.ElementsPainter.FooterCell.DrawObject(elem);

            // Marks the footer as drawn so the grid does not paint over it.
            e.Handled = true;
        }


        public void NotToUseDefaultBackColor()
        {
            _useDefaultBackColor = false;
        }

        public Color ReadOnlyBackColor
        {
            get
            {
                if (!_readOnlyBackColor.HasValue)
                {
                    _readOnlyBackColor = CommonSkins.GetSkin(this.LookAndFeel).TranslateColor(SystemColors.ControlDark);
                }

                return _readOnlyBackColor.Value;
            }
        }

        private void grv_GetRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (_useDefaultBackColor)
            {
                BaseGridView grv = sender as BaseGridView;

                // Senders that are not BaseGridView keep their default appearance.
                if (!(sender is BaseGridView))
                {
                    return;
                }

                grv.SetRowCellStyle(e.RowHandle, e.Column, e.Appearance, ReadOnlyBackColor);
            }
        }

        protected override void RaiseDragObjectOver(DragObjectOverEventArgs e)
        {
            base.RaiseDragObjectOver(e);

            GridColumn grc = e.DragObject as GridColumn;

            if (grc == null) return;

            // Refuses a drop with a negative index when the dragged column is the view's only
            // visible one, keeping that column in place.
            if (grc.View?.VisibleColumns?.Count == 1 && Object.ReferenceEquals(grc.View.VisibleColumns[0], grc) && e.DropInfo.Index < 0)
            {
                e.DropInfo.Valid = false;
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool HasChanges { get; set; }



        #region // --- New Event DoubleCLick ---

        public event GridRowSeletedEventHandler NewDoubleClick;
        /// <summary>
        /// grv_DoubleClick passes a null entity, so handlers of NewDoubleClick read the focused row
        /// themselves.
        /// </summary>
        protected virtual void OnNewDoubleClick(IDNameCodeEntity entity)
        {
            NewDoubleClick?.Invoke(this, entity);
        }

        private void grv_DoubleClick(object sender, EventArgs e)
        {
            GridHitInfo hitInfo = this.CalcHitInfo(_xPos, _yPos);

            if (hitInfo.InRow)
            {
                OnNewDoubleClick(null);
            }
        }

        private void grv_MouseDown(object sender, MouseEventArgs e)
        {
            _xPos = e.X;
            _yPos = e.Y;
        }




        #endregion


        #region // --- MoveUp/Down ---

        public void MoveUpOrDown<TEntity>(IList<TEntity> dataSource, UpDown direction) where TEntity : class, ISortOrder
        {
            if (!(this.GetFocusedRow() is TEntity selectedData))
            {
                return;
            }

            // Normalizing first makes the two values swapped below differ; if they were equal, the
            // swap would change nothing.
            this.ResetSortOrder(dataSource);

            var sourceIndex = 0;
            if (direction == UpDown.Up)
                sourceIndex = FocusedRowHandle - 1;
            else
                sourceIndex = FocusedRowHandle + 1;

            TEntity targetData = this.GetRow(sourceIndex) as TEntity;

            // With orders 10, 20, 30 and the middle row focused, moving up gives 20, 10, 30; when
            // the neighbor row is not a TEntity, nothing changes.
            if (targetData != null)
            {
                var tempSortOrder = targetData.SortOrder;
                targetData.SortOrder = selectedData.SortOrder;
                selectedData.SortOrder = tempSortOrder;
                GridControl?.RefreshDataSource();
            }

            if (sourceIndex >= 0)
            {
                FocusedRowHandle = sourceIndex;
            }
        }

        public void ResetSortOrder<TEntity>(IList<TEntity> dataSource) where TEntity : class, ISortOrder
        {
            // Returns early when all SortOrder values are distinct; otherwise it renumbers in list
            // order, so 5, 5, 7 becomes 10, 20, 30 and the old values are lost.
            if (dataSource.Select(x => x.SortOrder).Distinct().Count() == dataSource.Count) return;

            var row = 1;
            foreach (var item in dataSource)
            {
                item.SortOrder = row * 10;
                row++;
            }
        }

        #endregion

        #region // --- Key Handle ---
        private void grv_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is swallowed while a column error is set, so the grid's own Escape handling
            // does not run.
            if (e.KeyCode == Keys.Escape && this.HasColumnErrors)
            {
                e.Handled = true;
            }
        }
        #endregion





    }
}
