/*
 * Grid view that keeps filters out of saved layouts, normalises filter strings, and reports filter
 * changes and layout restores through its own events. EntityGridLayoutManager calls
 * RaiseLayoutRestored, and EntityGridViewInfoRegistrator lets a grid build this view by name. A
 * new-row double-click passes the focused row on as a light IDNameCodeEntity.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using System;
using WinApp.Objects;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data.Filtering;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using DevExpress.XtraGrid;

namespace WinApp.Editors.Controls
{
    public class EntityGridView : BaseGridView
    {
        /// <summary>
        /// Counts ActiveFilterStringChanged raises over the view's lifetime and is never reset.
        /// </summary>
        int _avoidRecursiveMaxTimes = 0;
        public event EventHandler ActiveFilterStringChanged;
        public event EventHandler LayoutRestored;

        public EntityGridView(DevExpress.XtraGrid.GridControl grid) : base(grid)
        {
        }

        public EntityGridView()
            : this(null)
        { }

        protected override bool OnAllowSerializationProperty(DevExpress.Utils.OptionsLayoutBase options, string propertyName, int id)
        {
            // These properties are skipped when layouts are saved or restored, so a restored
            // layout never brings back a filter or search text.
            if (propertyName == "ActiveFilterString" ||
                propertyName == "MRUFiltersInfo" ||
                propertyName == "FindFilterText" ||
                propertyName == "ActiveFilterCriteria")
                return false;
            return base.OnAllowSerializationProperty(options, propertyName, id);
        }

        public void RaiseLayoutRestored()
        {
            LayoutRestored?.Invoke(this, EventArgs.Empty);
        }

        public new string ActiveFilterString
        {
            get
            {
                return base.ActiveFilterString;
            }
            set
            {
                var oldString = base.ActiveFilterString;
                // Parsing the value and printing it back gives one standard spelling, which is
                // then compared with the current filter.
                var criteria = CriteriaOperator.Parse(value);
                string s = criteria?.ToString();
                // Going from blank to blank, including null against empty, counts as no change.
                if (string.IsNullOrWhiteSpace(oldString) && string.IsNullOrWhiteSpace(s))
                    return;
                if (oldString != s)
                {
                    base.ActiveFilterString = s;
                    // After 1001 raises, later filter changes are still applied but no event
                    // fires.
                    if (_avoidRecursiveMaxTimes > 1000)
                        return;
                    ActiveFilterStringChanged?.Invoke(this, EventArgs.Empty);
                    _avoidRecursiveMaxTimes++;
                }
            }
        }

        protected override void OnNewDoubleClick(IDNameCodeEntity entity)
        {
            // The entity passed in is ignored; the focused row is sent instead.
            base.OnNewDoubleClick(this.GetFocusedRowEntity());
        }

        public IDNameCodeEntity GetFocusedRowEntity()
        {
            // Returns null when no row is focused.
            if (GetFocusedRow() == null)
                return null;
            return new IDNameCodeEntity()
            {
                ID = this.GetFocusedRowID(),
                Name = GetFocusedRowCellValue(this.Columns["Name"])?.ToString(),
                Code = GetFocusedRowCellValue(this.Columns["Code"])?.ToString(),
                Data = null// No data because of performance
            };
        }
    }

    public class EntityGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "EntityGridView"; }
        }

        public override BaseView CreateView(DevExpress.XtraGrid.GridControl grid)
        {
            return new EntityGridView(grid);
        }
    }
}
