// Stands in for DevExpress (DevExpress.XtraGrid and its views, columns, registrator, view infos): GridControl is a DataGridView in
// virtual mode that shows its data source through the main view's columns, filter and sort; layouts are saved as XML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    // A summary shown in group rows or footers; the stand-in keeps the settings only.
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, string displayFormat) { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public DevExpress.Data.SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem() { }
        public GridGroupSummaryItem(DevExpress.Data.SummaryItemType summaryType, string fieldName, Columns.GridColumn showInGroupColumnFooter, string displayFormat) : base(summaryType, fieldName, displayFormat) { ShowInGroupColumnFooter = showInGroupColumnFooter; }
        public Columns.GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridGroupSummaryItemCollection : List<GridSummaryItem> { }
    public enum ColumnGroupInterval { Default, Value, Date, DateMonth, DateYear, DateRange, Alphabetical, DisplayText }

    public class GridControl : DataGridView
    {
        public const int NewItemRowHandle = GridControlConst.NewItemRowHandle;
        public const int AutoFilterRowHandle = GridControlConst.AutoFilterRowHandle;
        public object MenuManager { get; set; }
        private BaseView _mainView, _defaultView;
        private object _dataSource;
        private bool _syncing, _adding;

        // Focus can't leave the grid while its row is refused, so OK and Apply are not reached, unless UpdateCurrentRow's question
        // (ExceptionMode.DisplayError) is answered No, which drops the row's edits.
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); e.Cancel |= (MainView as ColumnView)?.UpdateCurrentRow() == false; }

        // Enter in a cell's editor posts its value and closes it, Escape closes it unposted (the DataGridView's own Enter moved the row
        // with the editor left open); after Enter on a row added from the new-item row, the new-item row is focused for the next row.
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (!(MainView is ColumnView v) || !v.IsEditing || (keyData != Keys.Enter && keyData != Keys.Escape)) return base.ProcessDialogKey(keyData);
            bool added = _added != null && v.GetFocusedRow() == _added;
            if (keyData == Keys.Enter) v.CloseEditor(); else v.HideEditor();
            Focus();
            if (keyData == Keys.Enter && added && !v.RowInvalid && RowCount > v.RowCount) CurrentCell = Rows[v.RowCount].Cells[CurrentCell?.ColumnIndex ?? 0];
            return true;
        }

        // Escape on a refused row drops the row's edits (CancelUpdateCurrentRow; an added row is removed), as DevExpress does. It is taken
        // before the form's keys: a dialog's Escape closes it if Validate() passes, and Mono's ContainerControl.Validate always passes.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.Escape || !(MainView is ColumnView v) || !v.RowInvalid) return base.ProcessCmdKey(ref msg, keyData);
            v.HideEditor();
            v.CancelUpdateCurrentRow();
            Focus();
            return true;
        }

        // A key typed on a cell opens its editor (Mono's BeginEdit on a keystroke) and is the editor's first character, as in DevExpress;
        // on the new-item row, keys typed before the added row's editor opens are kept for it.
        private string _typed;
        private object _added;
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            if (_adding) _typed += e.KeyChar; else Type(e.KeyChar.ToString());
        }

        private void Type(string text)
        {
            if (!string.IsNullOrEmpty(text) && (MainView as ColumnView)?.ActiveEditor?.Editor is TextBoxBase box) { box.Text = text; box.Select(text.Length, 0); }
        }

        // Adds a cell's editor over its cell (placed once the cell is scrolled into view), which becomes the current cell (so Enter and
        // the next typed key keep to its column). A look-up editor (a ListControl) asks for the binding context, and Mono's DataGridView,
        // given its first one, rebinds and moves its current cell to the first row, which moved the focused row and closed the editor at once.
        internal void AddEditor(Control editor, int column, int row)
        {
            _syncing = true;
            try { Controls.Add(editor); if (row < RowCount && column < Columns.Count) { CurrentCell = Rows[row].Cells[column]; editor.Bounds = GetCellDisplayRectangle(column, row, false); } }
            finally { _syncing = false; }
        }

        // A column error set on the view (SetColumnError, e.g. in ValidateRow) shows on the focused row's cell: the DataGridView's error
        // icon, with the error text as its hint.
        internal void ShowColumnErrors(ColumnView view)
        {
            if (view != MainView || view.FocusedRowHandle < 0 || view.FocusedRowHandle >= RowCount) return;
            foreach (DataGridViewCell cell in Rows[view.FocusedRowHandle].Cells) cell.ErrorText = view.GetColumnError(GridColumnAt(cell.ColumnIndex));
            InvalidateRow(view.FocusedRowHandle); // Mono's cell doesn't repaint for its error text
        }

        public GridControl()
        {
            AutoGenerateColumns = false;
            VirtualMode = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            AvailableViews = new InfoCollection();
            RegisterAvailableViewsCore(AvailableViews);
            MainView = _defaultView = CreateDefaultView();
            CellValueNeeded += (s, e) => { var c = GridColumnAt(e.ColumnIndex); if (c != null && MainView is ColumnView v) e.Value = v.GetRowCellDisplayValue(e.RowIndex, c); };
            CellValuePushed += (s, e) => { var c = GridColumnAt(e.ColumnIndex); if (c != null && MainView is ColumnView v) v.SetRowCellValue(e.RowIndex, c, e.Value); };
            CurrentCellChanged += (s, e) => { if (!_syncing && CurrentCell != null && MainView is ColumnView v && CurrentCell.RowIndex < v.RowCount) v.SetFocusedRowFromGrid(CurrentCell.RowIndex); };
            SelectionChanged += (s, e) => { if (!_syncing && MainView is ColumnView v) v.RaiseSelectionChanged(); };
            CellFormatting += (s, e) => { if (e.RowIndex >= 0 && MainView is GridView gv) gv.ApplyRowCellStyle(e); };
            ColumnHeaderMouseClick += (s, e) => { if (MainView is ColumnView v) v.OnHeaderClick(GridColumnAt(e.ColumnIndex)); };
            // A text cell is edited in the view's in-place editor rather than the DataGridView's own text box.
            // Editing the new-item row (the empty last row) adds a row to the data source first.
            CellBeginEdit += (s, e) => { if (!(Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) && MainView is ColumnView v) { e.Cancel = true; var c = GridColumnAt(e.ColumnIndex); Action edit = () => { v.FocusedColumn = c; v.ShowEditor(); };
                if (e.RowIndex < v.RowCount) { v.SetFocusedRowFromGrid(e.RowIndex); edit(); } else if (!_adding) { _adding = true; BeginInvoke(new Action(() => { _adding = false; v.AddNewRow(); edit(); _added = v.GetFocusedRow(); Type(_typed); _typed = null; })); } } };
            // A click on a cell of an editable grid opens its editor, as DevExpress's default EditorShowMode does.
            CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !ReadOnly) BeginEdit(false); };
            // A click (or Space) on a check box writes the tick into the row at once; Mono's check box cell keeps it in its edit until the cell is left.
            // A changed tick raises the column's check editor's EditValueChanged, as DevExpress's in-place editor does.
            CellContentClick += (s, e) => { if (e.RowIndex >= 0 && Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) { var cell = Rows[e.RowIndex].Cells[e.ColumnIndex]; var was = cell.Value; EndEdit();
                if (!Equals(was, cell.Value)) GridColumnAt(e.ColumnIndex)?.ColumnEdit?.RaiseEditValueChanged(this); } };
            Scroll += (s, e) => LayoutAutoFilterRow();
            ColumnWidthChanged += (s, e) => LayoutAutoFilterRow();
        }

        // GridView's auto filter row: a text box under the header of each text column; the typed text keeps the rows whose
        // value begins with it (DevExpress's Like condition for text).
        private readonly List<TextBox> _autoFilter = new List<TextBox>();

        private void CreateAutoFilterRow(ColumnView view)
        {
            foreach (var box in _autoFilter) { Controls.Remove(box); box.Dispose(); }
            _autoFilter.Clear();
            if (!(view is GridView gv) || !gv.OptionsView.ShowAutoFilterRow) return;
            foreach (DataGridViewColumn col in Columns)
            {
                var column = (GridColumn)col.Tag;
                if (column.ColumnType != typeof(string)) continue;
                var box = new TextBox { Name = "autoFilter" + column.FieldName, Text = column.FilterInfo.DisplayText ?? string.Empty, Tag = col };
                box.TextChanged += (s, e) => column.FilterInfo = box.Text.Length == 0 ? null
                    : new ColumnFilterInfo("[" + column.FieldName + "] Like '" + box.Text.Replace("'", "''") + "%'", box.Text);
                _autoFilter.Add(box);
                Controls.Add(box);
            }
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = 56;
        }

        private void LayoutAutoFilterRow()
        {
            foreach (var box in _autoFilter)
            {
                var r = GetColumnDisplayRectangle(((DataGridViewColumn)box.Tag).Index, true);
                box.Visible = r.Width > 0;
                box.SetBounds(r.X, ColumnHeadersHeight - 21, r.Width, 20);
            }
        }

        private GridColumn GridColumnAt(int index) { return index >= 0 && index < Columns.Count ? Columns[index].Tag as GridColumn : null; }

        public InfoCollection AvailableViews { get; }
        protected virtual void RegisterAvailableViewsCore(InfoCollection collection)
        {
            collection.Add(new GridInfoRegistrator());
            collection.Add(new BandedGridInfoRegistrator());
        }
        protected virtual BaseView CreateDefaultView() { return CreateView("GridView"); }

        public BaseView CreateView(string viewName)
        {
            var reg = AvailableViews[viewName] ?? AvailableViews["GridView"];
            return reg.CreateView(this);
        }

        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public ViewCollection Views => ViewCollection;

        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                // A view set in place of the one the grid made for itself replaces it.
                if (_mainView != null && _mainView == _defaultView && value != _defaultView) ViewCollection.Remove(_defaultView);
                _mainView = value;
                if (value != null)
                {
                    if (!ViewCollection.Contains(value)) ViewCollection.Add(value);
                    value.SetGridControl(this);
                }
                RefreshDataSource();
            }
        }

        /// <summary>
        /// Setting FocusedView is ignored in this stub and the getter always gives MainView. In
        /// DevExpress it can also be a detail view.
        /// </summary>
        public BaseView FocusedView { get { return MainView; } set { } }
        public BaseView DefaultView => MainView;
        public new virtual object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; (MainView as ColumnView)?.OnDataSourceChanged(); RefreshDataSource(); }
        }
        public new string DataMember { get; set; }
        public bool ShowOnlyPredefinedDetails { get; set; }
        private bool _useEmbeddedNavigator;
        public bool UseEmbeddedNavigator { get { return _useEmbeddedNavigator; } set { _useEmbeddedNavigator = value; PlaceNavigator(); } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        private ControlNavigator _navigator;
        public ControlNavigator EmbeddedNavigator => _navigator ?? (_navigator = new ControlNavigator(this));

        // The embedded navigator is a strip of its buttons under the grid: in the grid's parent, docked just before the grid
        // (a grid docked to fill leaves it the bottom), or in front in the grid's lowest strip, anchored as the grid is.
        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); PlaceNavigator(); }
        protected override void OnVisibleChanged(EventArgs e) { base.OnVisibleChanged(e); if (_navigator != null) _navigator.Visible = Visible; }

        private void PlaceNavigator()
        {
            var nav = EmbeddedNavigator;
            if (nav.Parent == Parent || !UseEmbeddedNavigator) return;
            nav.Parent?.Controls.Remove(nav);
            if (Parent == null) return;
            Parent.Controls.Add(nav);
            Parent.Controls.SetChildIndex(nav, Parent.Controls.GetChildIndex(this) + 1);
            if (Dock != DockStyle.None) { nav.Dock = DockStyle.Bottom; return; }
            Height -= nav.Height;
            nav.SetBounds(Left, Bottom, Width, nav.Height);
            nav.BringToFront();
            nav.Anchor = (Anchor & (AnchorStyles.Left | AnchorStyles.Right)) | ((Anchor & AnchorStyles.Bottom) != 0 ? AnchorStyles.Bottom : AnchorStyles.Top);
        }

        // A navigator button's own work where no ButtonClick handler took it, as DevExpress's navigator does.
        internal void DoNavigatorAction(NavigatorButtonType type)
        {
            // Only Remove, Append, Edit, EndEdit and CancelEdit act here. First, Prev, Next, Last
            // and the two page buttons do nothing unless a ButtonClick handler does the work,
            // whereas DevExpress's navigator moves the focused row for them.
            if (!(MainView is ColumnView v)) return;
            if (type == NavigatorButtonType.Remove) v.DeleteRow(v.FocusedRowHandle);
            else if (type == NavigatorButtonType.Append) v.AddNewRow();
            else if (type == NavigatorButtonType.Edit) v.ShowEditor();
            else if (type == NavigatorButtonType.EndEdit) v.CloseEditor();
            else if (type == NavigatorButtonType.CancelEdit) v.HideEditor();
        }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>
        /// The level tree and ShowOnlyPredefinedDetails are only stored in this stub. No detail
        /// view ever opens under a master row, unlike DevExpress, which shows a level's view for a
        /// row's relation.
        /// </summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        /// <summary>
        /// BeginUpdate only suspends the control's layout, so every change made before EndUpdate
        /// still rebuilds the grid's columns and rows at once. DevExpress holds back the grid's
        /// updates until EndUpdate.
        /// </summary>
        public void BeginUpdate() { SuspendLayout(); }
        public void EndUpdate() { ResumeLayout(); RefreshDataSource(); }
        public void ForceInitialize() { RefreshDataSource(); }

        internal IEnumerable<object> GetSourceRows()
        {
            object src = _dataSource == null ? null : ListBindingHelper.GetList(_dataSource, DataMember);
            if (src is IEnumerable e && !(src is string)) return e.Cast<object>();
            return Enumerable.Empty<object>();
        }

        public void RefreshDataSource()
        {
            (MainView as ColumnView)?.RefreshData();
        }

        // Rebuilds the shown columns and row count from the view.
        internal void SyncFromView(ColumnView view)
        {
            if (view != MainView) return;
            _syncing = true;
            try
            {
                var visible = view.VisibleColumns.ToList();
                bool same = Columns.Count == visible.Count && visible.Select((c, i) => Columns[i].Tag == c && Columns[i].HeaderText == c.GetCaption() && Columns[i].Width == c.Width).All(b => b);
                if (!same)
                {
                    Columns.Clear();
                    foreach (var c in visible)
                    {
                        DataGridViewColumn col = c.ColumnEdit is RepositoryItemCheckEdit || (c.ColumnType == typeof(bool) && c.ColumnEdit == null)
                            ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                        col.HeaderText = c.GetCaption();
                        col.Name = c.Name ?? c.FieldName;
                        col.Width = c.Width;
                        col.Tag = c;
                        col.ReadOnly = !c.IsEditable;
                        col.SortMode = DataGridViewColumnSortMode.Programmatic;
                        Columns.Add(col);
                    }
                    CreateAutoFilterRow(view);
                }
                if (Rows.Count > 0) Rows.Clear();
                int newItemRow = view is GridView gn && gn.OptionsBehavior.Editable && !gn.OptionsBehavior.ReadOnly && gn.OptionsView.NewItemRowPosition != DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None ? 1 : 0;
                if (Columns.Count > 0 && view.RowCount + newItemRow > 0) RowCount = view.RowCount + newItemRow;
                ReadOnly = !(view is GridView gv) || !gv.OptionsBehavior.Editable || gv.OptionsBehavior.ReadOnly;
                MultiSelect = view is GridView g2 && g2.OptionsSelection.MultiSelect;
                if (view.FocusedRowHandle >= 0 && view.FocusedRowHandle < RowCount && Columns.Count > 0)
                    CurrentCell = Rows[view.FocusedRowHandle].Cells[0];
                LayoutAutoFilterRow();
                if (view.HasColumnErrors) ShowColumnErrors(view);
                Invalidate();
            }
            finally { _syncing = false; }
        }

        internal void SelectRowFromView(int rowHandle)
        {
            if (_syncing || rowHandle < 0 || rowHandle >= RowCount || Columns.Count == 0) return;
            _syncing = true;
            // The current column is kept: a click on another row's cell moves the row here (from CurrentCellChanged) and then opens that
            // cell's editor; moved to the first (often read-only) cell, one click only moved the row.
            try { CurrentCell = Rows[rowHandle].Cells[CurrentCell?.ColumnIndex ?? 0]; }
            finally { _syncing = false; }
        }

        // Mono's DataGridView rebinds when the form's binding context is first made (when the first editor with a list is added
        // anywhere on the form, e.g. a look-up cell's editor), moving its current cell to the first row; the view's focused row stays.
        protected override void OnBindingContextChanged(EventArgs e)
        {
            _syncing = true;
            try { base.OnBindingContextChanged(e); }
            finally { _syncing = false; }
            if (MainView is ColumnView v) SelectRowFromView(v.FocusedRowHandle);
        }

        internal int[] SelectedRowIndexes() { return SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray(); }

        /// <summary>
        /// The XLS, XLSX and PDF exports all write the same tab-separated text as a text export.
        /// DevExpress writes real files in those formats.
        /// </summary>
        public void ExportToXls(string fileName) { ExportToText(fileName, "\t"); }
        public void ExportToXlsx(string fileName) { ExportToText(fileName, "\t"); }
        public void ExportToCsv(string fileName) { ExportToText(fileName, ","); }
        public void ExportToPdf(string fileName) { ExportToText(fileName, "\t"); }
        private void ExportToText(string fileName, string sep) { (MainView as ColumnView)?.ExportToText(fileName, new XtraPrinting.TextExportOptions { Separator = sep }); }
        /// <summary>
        /// Print preview and printing do nothing in this stub. DevExpress opens its preview window
        /// or prints the grid.
        /// </summary>
        public void ShowPrintPreview() { }
        public void Print() { }
    }

    public class GridLevelTree { public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>(); }
    public class GridLevelNode { public string RelationName { get; set; } public BaseView LevelTemplate { get; set; } }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    }

}

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End, Near, Far }

    public enum NavigatorButtonType { Custom, First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit }

    public class NavigatorButton
    {
        private bool _visible = true, _enabled = true;
        public NavigatorButton(NavigatorButtonType type) { ButtonType = type; }
        public NavigatorButtonType ButtonType { get; }
        public bool Visible { get { return _visible; } set { Control.Visible = _visible = value; } }
        public bool Enabled { get { return _enabled; } set { Control.Enabled = _enabled = value; } }
        public string Hint { get; set; }
        // The button drawn for it on the navigator's strip. It takes no focus, as the navigator is the grid's own: a click on it
        // doesn't leave the grid, so - removes a refused row.
        internal readonly Button Control = new NavigatorButtonControl();
        private class NavigatorButtonControl : Button { public NavigatorButtonControl() { SetStyle(ControlStyles.Selectable, false); } }
    }

    public class NavigatorButtons
    {
        public NavigatorButton First { get; } = new NavigatorButton(NavigatorButtonType.First);
        public NavigatorButton Prev { get; } = new NavigatorButton(NavigatorButtonType.Prev);
        public NavigatorButton Next { get; } = new NavigatorButton(NavigatorButtonType.Next);
        public NavigatorButton Last { get; } = new NavigatorButton(NavigatorButtonType.Last);
        public NavigatorButton Append { get; } = new NavigatorButton(NavigatorButtonType.Append);
        public NavigatorButton Remove { get; } = new NavigatorButton(NavigatorButtonType.Remove);
        public NavigatorButton Edit { get; } = new NavigatorButton(NavigatorButtonType.Edit);
        public NavigatorButton EndEdit { get; } = new NavigatorButton(NavigatorButtonType.EndEdit);
        public NavigatorButton CancelEdit { get; } = new NavigatorButton(NavigatorButtonType.CancelEdit);
        public NavigatorButton PrevPage { get; } = new NavigatorButton(NavigatorButtonType.PrevPage);
        public NavigatorButton NextPage { get; } = new NavigatorButton(NavigatorButtonType.NextPage);
        internal NavigatorButton[] InOrder => new[] { First, PrevPage, Prev, Next, NextPage, Last, Append, Remove, Edit, EndEdit, CancelEdit };
    }

    // The grid's embedded navigator: a strip of the buttons left visible; a click closes the grid's cell editor, raises
    // ButtonClick and, unless a handler set Handled, does the button's work on the grid.
    public class ControlNavigator : FlowLayoutPanel
    {
        private readonly DevExpress.XtraGrid.GridControl _grid;
        public event NavigatorButtonClickEventHandler ButtonClick;
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();
        /// <summary>
        /// TextLocation and TextStringFormat are only stored. This navigator shows no record text,
        /// unlike DevExpress's, which can show the focused record's number and the record count.
        /// </summary>
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string TextStringFormat { get; set; }

        internal ControlNavigator(DevExpress.XtraGrid.GridControl grid)
        {
            _grid = grid;
            Height = 26;
            WrapContents = false;
            var texts = new[] { "|<", "<<", "<", ">", ">>", ">|", "+", "-", "Edit", "End Edit", "Cancel Edit" };
            for (int i = 0; i < texts.Length; i++)
            {
                var button = Buttons.InOrder[i];
                button.Control.Text = texts[i];
                button.Control.Name = button.ButtonType.ToString();
                button.Control.AutoSize = true;
                button.Control.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                button.Control.MinimumSize = new System.Drawing.Size(28, 22);
                button.Control.Click += (s, e) => { (_grid.MainView as DevExpress.XtraGrid.Views.Base.ColumnView)?.CloseEditor(); PerformClick(button); };
                Controls.Add(button.Control);
            }
        }

        public void PerformClick(NavigatorButton button)
        {
            var e = new NavigatorButtonClickEventArgs(button);
            ButtonClick?.Invoke(this, e);
            if (!e.Handled) _grid.DoNavigatorAction(button.ButtonType);
        }
    }

    public class NavigatorButtonClickEventArgs : EventArgs
    {
        public NavigatorButtonClickEventArgs(NavigatorButton button) { Button = button; }
        public NavigatorButton Button { get; }
        public bool Handled { get; set; }
    }
    public delegate void NavigatorButtonClickEventHandler(object sender, NavigatorButtonClickEventArgs e);
}

namespace DevExpress.XtraGrid.Registrator
{
    public abstract class BaseInfoRegistrator
    {
        public abstract string ViewName { get; }
        public abstract BaseView CreateView(GridControl grid);
    }

    public class GridInfoRegistrator : BaseInfoRegistrator
    {
        public override string ViewName => "GridView";
        public override BaseView CreateView(GridControl grid) { return new GridView(grid); }
    }

    public class BandedGridInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName => "BandedGridView";
        public override BaseView CreateView(GridControl grid) { return new Views.BandedGrid.BandedGridView(grid); }
    }

    public class InfoCollection : Collection<BaseInfoRegistrator>
    {
        public BaseInfoRegistrator this[string viewName] => this.LastOrDefault(r => r.ViewName == viewName);
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }

    // A column's sort switch, set as true/false or as a DefaultBoolean (Default allows sorting).
    public struct ColumnAllowSort
    {
        private readonly bool _denied;
        private ColumnAllowSort(bool allow) { _denied = !allow; }
        public static implicit operator ColumnAllowSort(bool allow) { return new ColumnAllowSort(allow); }
        public static implicit operator ColumnAllowSort(DefaultBoolean allow) { return new ColumnAllowSort(allow != DefaultBoolean.False); }
        public static implicit operator bool(ColumnAllowSort value) { return !value._denied; }
    }

    /// <summary>
    /// In this file only AllowEdit, ReadOnly and AllowSort are read from these options. Nothing
    /// here reads the others (focus, moving, sizing, grouping, caption, printing), which DevExpress
    /// applies to the column.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public ColumnAllowSort AllowSort { get; set; } = true;
        public DefaultBoolean AllowSort2 { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowCaption { get; set; } = true;
        public bool Printable { get; set; } = true;
    }

    public enum FilterPopupMode { Default, List, CheckedList, Date, DateSmart, DateAlt, Excel, Value }

    // A column's filter: its criteria (e.g. "[Status] = 1") and the text shown for it.
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() : this(string.Empty, string.Empty) { }
        public ColumnFilterInfo(string filterString, string displayText) { FilterString = filterString ?? string.Empty; DisplayText = displayText; }
        public string FilterString { get; }
        public string DisplayText { get; }
    }

    public class GridColumnImageOptions { public Image Image { get; set; } public int ImageIndex { get; set; } = -1; public StringAlignment Alignment { get; set; } }

    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith }

    public class OptionsColumnFilter
    {
        /// <summary>
        /// AutoFilterCondition is not read in this stub. The auto filter row always builds a Like
        /// on the start of the text, while DevExpress uses the column's condition, such as Contains
        /// or Equals.
        /// </summary>
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public FilterPopupMode FilterPopupMode { get; set; }
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    public class GridColumn
    {
        private bool _visible;
        private int _visibleIndex = -1;
        private string _caption = string.Empty;

        public GridColumn() { }
        private ColumnFilterInfo _filterInfo = new ColumnFilterInfo();
        public GridColumnImageOptions ImageOptions { get; } = new GridColumnImageOptions();
        public ColumnGroupInterval GroupInterval { get; set; }
        // Setting a column's filter makes the view's active filter the AND of all column filters.
        public ColumnFilterInfo FilterInfo
        {
            get { return _filterInfo; }
            set
            {
                _filterInfo = value ?? new ColumnFilterInfo();
                var view = View as Views.Base.ColumnView;
                if (view == null) return;
                var parts = view.Columns.Cast<GridColumn>().Select(c => c.FilterInfo.FilterString).Where(f => !string.IsNullOrEmpty(f)).ToList();
                view.ActiveFilterString = parts.Count == 1 ? parts[0] : string.Join(" AND ", parts.Select(f => "(" + f + ")"));
            }
        }
        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get { return _caption; } set { _caption = value ?? string.Empty; View?.LayoutChanged(); } }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// A width the user drags on the grid's header is not written back here. Width, and so a
        /// saved layout, keeps the last value set in code, and the next sync that finds the
        /// header's width different rebuilds the columns at this width. In DevExpress, Width
        /// follows the user's resizing.
        /// </summary>
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int MaxWidth { get; set; }
        /// <summary>
        /// Fixed is only stored. No column is frozen at the grid's edge in this stub, unlike
        /// DevExpress.
        /// </summary>
        public FixedStyle Fixed { get; set; }
        public ColumnView View { get; internal set; }
        public RepositoryItem ColumnEdit { get; set; }
        public RepositoryItem RealColumnEdit => ColumnEdit;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>
        /// UnboundExpression is never evaluated in this stub. An unbound column's value comes only
        /// from CustomUnboundColumnData or a value set earlier, while DevExpress computes it from
        /// the expression.
        /// </summary>
        public string UnboundExpression { get; set; }
        /// <summary>
        /// Setting SortOrder or SortIndex on a column does not sort the rows here. Only SortInfo,
        /// or a header click, does that, and SaveLayoutToStream also reads the sort from SortInfo.
        /// In DevExpress, setting these on a column sorts the view.
        /// </summary>
        public ColumnSortOrder SortOrder { get; set; }
        public int SortIndex { get; set; } = -1;
        /// <summary>
        /// GroupIndex, GroupInterval and GridView.GroupCount are only stored. This stub never
        /// groups rows (IsGroupRow is always false), unlike DevExpress, which shows group rows for
        /// the grouped columns.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        /// <summary>
        /// In this file only PopulateColumns sets ColumnType, so a column added in code has none.
        /// Such a column gets no auto filter box and shows as a text column unless its ColumnEdit
        /// is a check editor. DevExpress takes the type from the bound field.
        /// </summary>
        public Type ColumnType { get; internal set; }
        public int AbsoluteIndex => View?.Columns.IndexOf(this) ?? -1;
        public bool ReadOnly => OptionsColumn.ReadOnly;
        internal bool IsEditable => OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly;
        public bool IsUnbound => UnboundType != UnboundColumnType.Bound;
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                if (value && _visibleIndex < 0) _visibleIndex = View == null ? 0 : View.Columns.Where(c => c != this && c.Visible).Select(c => c.VisibleIndex).DefaultIfEmpty(-1).Max() + 1;
                if (!value) _visibleIndex = -1;
                View?.LayoutChanged();
            }
        }

        // Setting a visible index moves the column there and shifts the others; a negative index hides it.
        public int VisibleIndex
        {
            get { return _visible ? _visibleIndex : -1; }
            set
            {
                if (value < 0) { Visible = false; return; }
                if (View != null)
                {
                    var others = View.Columns.Where(c => c != this && c.Visible).OrderBy(c => c.VisibleIndex).ToList();
                    others.Insert(Math.Min(value, others.Count), this);
                    _visible = true;
                    for (int i = 0; i < others.Count; i++) others[i]._visibleIndex = i;
                    View.LayoutChanged();
                }
                else { _visible = true; _visibleIndex = value; }
            }
        }

        internal void SetVisibleIndexRaw(int index, bool visible) { _visible = visible; _visibleIndex = visible ? index : -1; }
        internal string GetCaption() { return string.IsNullOrEmpty(_caption) ? SplitName(FieldName) : _caption; }
        public string GetTextCaption() { return GetCaption(); }

        private static string SplitName(string name)
        {
            if (string.IsNullOrEmpty(name)) return string.Empty;
            var sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) sb.Append(' ');
                sb.Append(name[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// BestFit only widens the column to fit its caption and never narrows it. For example, a
        /// caption measuring 60 pixels on a 75-pixel column gives Max(75, 60 + 16) = 76. DevExpress
        /// fits the column to its caption and its cells' text.
        /// </summary>
        public void BestFit() { Width = Math.Max(Width, TextRenderer.MeasureText(GetCaption(), Control.DefaultFont).Width + 16); }
        public override string ToString() { return GetCaption(); }
    }

    public class GridColumnSummaryItemCollection : List<object> { }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;
        public GridColumnCollection(ColumnView view) { _view = view; }
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        public GridColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }
        public GridColumn AddField(string fieldName) { var c = new GridColumn { FieldName = fieldName }; Add(c); return c; }
        public GridColumn AddVisible(string fieldName) { var c = AddField(fieldName); c.Visible = true; return c; }
        public GridColumn AddVisible(string fieldName, string caption) { var c = AddVisible(fieldName); c.Caption = caption; return c; }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        protected override void InsertItem(int index, GridColumn item) { item.View = _view; if (item.Name == null) item.Name = "col" + item.FieldName; base.InsertItem(index, item); _view?.LayoutChanged(); }
        protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); _view?.LayoutChanged(); }
        protected override void ClearItems() { foreach (var c in this) c.View = null; base.ClearItems(); _view?.LayoutChanged(); }
    }

    public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
    {
        public GridColumnReadOnlyCollection(IList<GridColumn> list) : base(list) { }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder order) { Column = column; SortOrder = order; }
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView _view;
        public GridColumnSortInfoCollection(ColumnView view) { _view = view; }
        public void Add(GridColumn column, ColumnSortOrder order) { Add(new GridColumnSortInfo(column, order)); }
        public void AddRange(GridColumnSortInfo[] infos) { foreach (var i in infos) Add(i); }
        public void ClearSorting() { Clear(); }
        protected override void InsertItem(int index, GridColumnSortInfo item) { base.InsertItem(index, item); _view?.OnSortChanged(); }
        protected override void ClearItems() { base.ClearItems(); _view?.OnSortChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Always, Never }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get { return _grid; } set { SetGridControl(value); } }
        private GridControl _grid;
        public virtual object GetRow(int rowHandle) { return null; }
        public virtual bool PostEditor() { return true; }
        public string Name { get; set; } = string.Empty;
        public object Tag { get; set; }
        public UserLookAndFeel LookAndFeel => GridControl?.LookAndFeel ?? UserLookAndFeel.Default;
        protected virtual string ViewName => "BaseView";
        public string BaseInfoName => ViewName;
        public bool IsLoading { get; protected set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        public event EventHandler LostFocus;
        public event EventHandler DataSourceChanged;
        public event EventHandler Layout;

        internal virtual void SetGridControl(GridControl grid)
        {
            if (_grid == grid) return;
            _grid = grid;
            if (grid == null) return;
            grid.MouseDown += (s, e) => { if (grid.MainView == this) MouseDown?.Invoke(this, e); };
            grid.MouseUp += (s, e) => { if (grid.MainView == this) MouseUp?.Invoke(this, e); };
            grid.MouseMove += (s, e) => { if (grid.MainView == this) MouseMove?.Invoke(this, e); };
            grid.Click += (s, e) => { if (grid.MainView == this) Click?.Invoke(this, e); };
            grid.CellDoubleClick += (s, e) => { if (grid.MainView == this) DoubleClick?.Invoke(this, e); };
            grid.KeyDown += (s, e) => { if (grid.MainView == this) KeyDown?.Invoke(this, e); };
            grid.KeyUp += (s, e) => { if (grid.MainView == this) KeyUp?.Invoke(this, e); };
            grid.KeyPress += (s, e) => { if (grid.MainView == this) KeyPress?.Invoke(this, e); };
            grid.GotFocus += (s, e) => { if (grid.MainView == this) GotFocus?.Invoke(this, e); };
            grid.LostFocus += (s, e) => { if (grid.MainView == this) LostFocus?.Invoke(this, e); };
        }

        internal void RaiseDataSourceChanged() { DataSourceChanged?.Invoke(this, EventArgs.Empty); }
        protected void RaiseLayout() { Layout?.Invoke(this, EventArgs.Empty); }

        public virtual void PopulateColumns() { }
        public virtual void RefreshData() { }
        public virtual void LayoutChanged() { }
        /// <summary>
        /// BeginUpdate and BeginDataUpdate do nothing in this stub, so every change made in between
        /// already refreshes the grid, and EndUpdate or EndDataUpdate adds one more pass.
        /// DevExpress holds back the view's updates until the matching End call.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { LayoutChanged(); }
        public void BeginDataUpdate() { }
        public void EndDataUpdate() { RefreshData(); }
        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; RefreshData(); }
        public bool IsFocusedView => GridControl?.MainView == this;
        public void Focus() { GridControl?.Focus(); }
        public virtual void Invalidate() { GridControl?.Invalidate(); }
        public object GetViewInfo() { return CreateViewInfo(); }
        protected virtual object CreateViewInfo() { return null; }

        protected virtual bool OnAllowSerializationProperty(OptionsLayoutBase options, string propertyName, int id) { return true; }
        internal bool AllowSerialize(string propertyName) { return OnAllowSerializationProperty(OptionsLayoutBase.FullLayout, propertyName, 0); }

        public abstract void SaveLayoutToStream(Stream stream);
        public abstract void RestoreLayoutFromStream(Stream stream);
        public void SaveLayoutToXml(string xmlFile) { using (var f = File.Create(xmlFile)) SaveLayoutToStream(f); }
        public void RestoreLayoutFromXml(string xmlFile) { using (var f = File.OpenRead(xmlFile)) RestoreLayoutFromStream(f); }
        /// <summary>
        /// Registry layouts are neither saved nor restored by this stub. DevExpress writes and
        /// reads them under the given registry path.
        /// </summary>
        public void SaveLayoutToRegistry(string path) { }
        public void RestoreLayoutFromRegistry(string path) { }
    }

    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool AutoSelectAllInEditor { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public bool EditorShowMode { get; set; }
        public bool KeepFocusedRowOnUpdate { get; set; } = true;
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public bool AutoExpandAllGroups { get; set; }
        public bool AllowFixedGroups { get; set; }
    }

    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        /// <summary>
        /// MultiSelectMode is not read. With MultiSelect on, the grid still selects whole rows the
        /// DataGridView way, so CellSelect and CheckBoxRowSelect change nothing, unlike DevExpress.
        /// </summary>
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
        public bool ShowCheckBoxSelectorInColumnHeader { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; }
        public bool AllowMRUFilterList { get; set; }
        public bool AllowFilterEditor { get; set; } = true;
        public bool DefaultFilterEditorShowOperandTypeIcon { get; set; }
        public bool AllowFilterIncrementalSearch { get; set; }
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
        public bool ShowAllTableValuesInCheckedFilterPopup { get; set; }
        public bool FilterEditorUseMenuForOperandsAndOperators { get; set; }
        public bool AllowMultiSelectInCheckedFilterPopup { get; set; }
    }

    public class ColumnViewOptionsFind
    {
        public bool ClearFindOnClose { get; set; } = true;
        public string FindFilterColumns { get; set; } = "*";
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
        public bool ShowClearButton { get; set; } = true;
        public int FindDelay { get; set; } = 1000;
        public string FindNullPrompt { get; set; }
    }

    /// <summary>
    /// Of these options, this file reads only ShowAutoFilterRow and NewItemRowPosition. Footers,
    /// the group panel, the indicator, even and odd row appearance and the rest change nothing on
    /// this grid, while DevExpress draws them.
    /// </summary>
    public class ColumnViewOptionsView
    {
        public Views.Grid.GroupFooterShowMode GroupFooterShowMode { get; set; }
        public bool ShowBands { get; set; } = true;
        public Views.Grid.GroupDrawMode GroupDrawMode { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowFilterPanelMode2 { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowHorizontalLines2 { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool AllowCellMerge { get; set; }
        /// <summary>
        /// Top and Bottom both put the new-item row after the last data row in this stub, since the
        /// grid's row count is the view's row count plus one. DevExpress shows a Top new-item row
        /// above the data rows.
        /// </summary>
        public Views.Grid.NewItemRowPosition NewItemRowPosition { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowViewCaption { get; set; }
        public bool ShowButtonMode2 { get; set; }
        public bool BestFitMaxRowCount2 { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
    }

    public class ColumnViewOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }

    public class ColumnViewOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowExpandEmptyDetails { get; set; }
    }

    public class ColumnViewOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
        public bool PrintFooter { get; set; } = true;
        public bool PrintGroupFooter { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
    }

    // A view over the grid's data source: its columns, the rows left by the filter in the sort order, and the focused row.
    public class ColumnView : BaseView
    {
        private List<object> _rows = new List<object>();
        private int _focusedRowHandle = GridControlConst.InvalidRowHandle;
        private string _activeFilterString = string.Empty;
        private string _extraFilter = string.Empty;
        private readonly Dictionary<object, Dictionary<GridColumn, object>> _unboundValues = new Dictionary<object, Dictionary<GridColumn, object>>();
        private readonly Dictionary<GridColumn, string> _columnErrors = new Dictionary<GridColumn, string>();
        private int _sortLock;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler ColumnFilterChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CellValueChangedEventHandler CellValueChanged;
        /// <summary>
        /// CellValueChanging is never raised in this file. DevExpress raises it as an in-place
        /// editor's value changes, before the value is posted.
        /// </summary>
        public event CellValueChangedEventHandler CellValueChanging;
        public event ValidateRowEventHandler ValidateRow;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event RowObjectEventHandler RowUpdated;
        public event InitNewRowEventHandler InitNewRow;
        public event RowFilterEventHandler CustomRowFilter;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event DevExpress.Data.SelectionChangedEventHandler SelectionChanged;
        public event EventHandler EndSorting;

        public ColumnView() : this(null) { }
        public ColumnView(GridControl grid)
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            if (grid != null) SetGridControl(grid);
        }

        public GridColumnCollection Columns { get; }
        public GridColumnSortInfoCollection SortInfo { get; }
        public GridColumnReadOnlyCollection VisibleColumns => new GridColumnReadOnlyCollection(Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList());
        public GridColumnReadOnlyCollection SortedColumns => new GridColumnReadOnlyCollection(SortInfo.Select(s => s.Column).ToList());
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public bool Editable => OptionsBehavior.Editable;
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();
        public ColumnViewOptionsView OptionsView { get; } = new ColumnViewOptionsView();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsPrint OptionsPrint { get; } = new ColumnViewOptionsPrint();
        public OptionsLayoutBase OptionsLayout { get; } = new OptionsLayoutBase();
        public GridColumn FocusedColumn { get; set; }
        private DevExpress.XtraEditors.BaseEdit _activeEditor;
        private GridColumn _editColumn;
        public DevExpress.XtraEditors.BaseEdit ActiveEditor => _activeEditor;
        public bool IsEditing => _activeEditor != null;
        public string FindFilterText { get; set; }
        public RepositoryItemCollection RepositoryItems => GridControl?.RepositoryItems;

        public string ActiveFilterString
        {
            get { return _activeFilterString; }
            set
            {
                var v = value ?? string.Empty;
                if (v == _activeFilterString) return;
                _activeFilterString = v;
                RefreshData();
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public CriteriaOperator ActiveFilterCriteria
        {
            get { return CriteriaOperator.Parse(_activeFilterString); }
            set { ActiveFilterString = CriteriaOperator.ToString(value); }
        }

        /// <summary>
        /// Changing ActiveFilterEnabled does not refresh the rows here; it only takes effect at the
        /// next RefreshData. DevExpress filters again at once.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;
        public ViewFilter ActiveFilter => new ViewFilter(this);

        // The filter of an attached filter editor, applied together with the active filter.
        internal string ExtraFilterString
        {
            get { return _extraFilter; }
            set { _extraFilter = value ?? string.Empty; RefreshData(); }
        }

        /// <summary>
        /// Only the active filter string is cleared. Each column's FilterInfo keeps its filter, and
        /// an auto filter box keeps its text, so the next FilterInfo that is set joins them back
        /// in. DevExpress clears the columns' filters too.
        /// </summary>
        public void ClearColumnsFilter() { ActiveFilterString = string.Empty; }

        public int RowCount => _rows.Count;
        public int DataRowCount => _rows.Count;

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set
            {
                // NewItemRowHandle and any negative handle other than InvalidRowHandle are clamped
                // to the first row. For example, setting NewItemRowHandle on a three-row view
                // gives Max(0, Min(value, 2)) = 0, and the next line leaves it at 0. DevExpress
                // focuses its new-item row for NewItemRowHandle.
                int v = _rows.Count == 0 ? GridControlConst.InvalidRowHandle : Math.Max(0, Math.Min(value, _rows.Count - 1));
                if (value < 0 && value != GridControlConst.NewItemRowHandle) v = value == GridControlConst.InvalidRowHandle ? GridControlConst.InvalidRowHandle : v;
                if (v == _focusedRowHandle) return;
                CloseEditor();
                // A row refused by ValidateRow (an added row is validated as it is left) keeps the focus until it is mended, as in DevExpress.
                if (RowInvalid || !UpdateCurrentRow()) return;
                _oldValues.Clear();
                _newRow = null;
                int prev = _focusedRowHandle;
                _focusedRowHandle = v;
                GridControl?.SelectRowFromView(v);
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, v));
            }
        }

        internal bool RowInvalid { get; private set; }
        // The focused row's values from before its edits since it was last valid, and the row added from the new-item row, which
        // CancelUpdateCurrentRow gives back or removes.
        private readonly Dictionary<GridColumn, object> _oldValues = new Dictionary<GridColumn, object>();
        private object _newRow;
        internal void SetFocusedRowFromGrid(int rowHandle) { FocusedRowHandle = rowHandle; }
        internal void RaiseSelectionChanged() { SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()); }

        public override object GetRow(int rowHandle) { return rowHandle >= 0 && rowHandle < _rows.Count ? _rows[rowHandle] : null; }
        public int GetVisibleRowHandle(int rowVisibleIndex) { return rowVisibleIndex >= 0 && rowVisibleIndex < _rows.Count ? rowVisibleIndex : GridControlConst.InvalidRowHandle; }
        public int GetFocusedDataSourceRowIndex() { var row = GetRow(FocusedRowHandle); return row == null ? -1 : (DataSource as System.Collections.IList)?.IndexOf(row) ?? -1; }
        public object DataSource => GridControl?.DataSource;
        public object GetFocusedRow() { return GetRow(_focusedRowHandle); }
        public System.Data.DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as System.Data.DataRowView)?.Row; }
        public System.Data.DataRow GetFocusedDataRow() { return GetDataRow(_focusedRowHandle); }
        public bool IsDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < _rows.Count; }
        public bool IsValidRowHandle(int rowHandle) { return IsDataRow(rowHandle); }
        public virtual bool IsNewItemRow(int rowHandle) { return rowHandle == GridControlConst.NewItemRowHandle; }
        /// <summary>
        /// A source row that the filter hides gives -1 here, from IndexOf. DevExpress gives
        /// InvalidRowHandle for such a row.
        /// </summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            var src = GridControl?.GetSourceRows().ToList();
            if (src == null || dataSourceIndex < 0 || dataSourceIndex >= src.Count) return GridControlConst.InvalidRowHandle;
            return _rows.IndexOf(src[dataSourceIndex]);
        }
        public int GetDataSourceRowIndex(int rowHandle)
        {
            var row = GetRow(rowHandle);
            return row == null ? -1 : GridControl.GetSourceRows().ToList().IndexOf(row);
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return null;
            return GetCellValueCore(row, column);
        }

        public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
        {
            return DataHelper.GetValue(GridControl?.GetSourceRows().ElementAtOrDefault(listSourceRowIndex), fieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            var col = Columns.ColumnByFieldName(fieldName);
            if (col != null) return GetRowCellValue(rowHandle, col);
            return DataHelper.GetValue(GetRow(rowHandle), fieldName);
        }

        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(_focusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(_focusedRowHandle, fieldName); }
        public string GetRowCellDisplayText(int rowHandle, GridColumn column) { return Convert.ToString(GetRowCellDisplayValue(rowHandle, column)); }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName)); }
        public string GetFocusedRowCellDisplayText(GridColumn column) { return GetRowCellDisplayText(_focusedRowHandle, column); }
        public string GetFocusedDisplayText() { return GetFocusedRowCellDisplayText(FocusedColumn); }

        internal object GetRowCellDisplayValue(int rowHandle, GridColumn column)
        {
            var value = GetRowCellValue(rowHandle, column);
            if (column == null) return value;
            if (column.ColumnEdit is RepositoryItemCheckEdit || value is bool) return value is bool b ? b : Equals(value, (column.ColumnEdit as RepositoryItemCheckEdit)?.ValueChecked ?? true);
            string text = column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(column.DisplayFormat.FormatString.Length > 0 ? column.DisplayFormat : column.ColumnEdit.DisplayFormat, value) : column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText != null)
            {
                var e = new CustomColumnDisplayTextEventArgs(column, value, text, GetDataSourceRowIndex(rowHandle));
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        // A column whose FieldName is a property of the row shows and sets that property, also with an UnboundType, as in DevExpress.
        private static bool IsUnbound(object row, GridColumn column) { return column.IsUnbound && TypeDescriptor.GetProperties(row).Find(column.FieldName, true) == null; }

        private object GetCellValueCore(object row, GridColumn column)
        {
            if (IsUnbound(row, column))
            {
                var e = new CustomColumnDataEventArgs(column, IndexInSource(row), null, true, row);
                CustomUnboundColumnData?.Invoke(this, e);
                if (e.Value != null) return e.Value;
                Dictionary<GridColumn, object> vals;
                object v;
                return _unboundValues.TryGetValue(row, out vals) && vals.TryGetValue(column, out v) ? v : null;
            }
            return DataHelper.GetValue(row, column.FieldName);
        }

        internal object GetCellValueForRow(object row, GridColumn column) { return GetCellValueCore(row, column); }

        private int IndexInSource(object row)
        {
            int i = 0;
            foreach (var r in GridControl?.GetSourceRows() ?? Enumerable.Empty<object>()) { if (ReferenceEquals(r, row)) return i; i++; }
            return -1;
        }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            var row = GetRow(rowHandle);
            if (row == null || column == null) return;
            if (rowHandle == _focusedRowHandle && !_oldValues.ContainsKey(column)) _oldValues[column] = GetCellValueCore(row, column);
            if (IsUnbound(row, column))
            {
                var e = new CustomColumnDataEventArgs(column, IndexInSource(row), value, false, row);
                CustomUnboundColumnData?.Invoke(this, e);
                Dictionary<GridColumn, object> vals;
                if (!_unboundValues.TryGetValue(row, out vals)) _unboundValues[row] = vals = new Dictionary<GridColumn, object>();
                vals[column] = value;
            }
            else
            {
                var prop = TypeDescriptor.GetProperties(row).Find(column.FieldName, true);
                object converted = value;
                if (prop != null && value != null && !prop.PropertyType.IsInstanceOfType(value))
                {
                    var t = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    try { converted = string.IsNullOrEmpty(Convert.ToString(value)) && prop.PropertyType != t ? null : Convert.ChangeType(value, t); } catch { converted = value; }
                }
                DataHelper.SetValue(row, column.FieldName, converted);
            }
            // The cell's open editor shows the value set, so closing it doesn't write its old value back.
            if (_activeEditor != null && rowHandle == _focusedRowHandle && column == _editColumn) _activeEditor.EditValue = value;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            // ValidateRow runs here after each cell value is set, and a valid row raises
            // RowUpdated at once, so it fires once per cell. DevExpress validates the row and
            // raises RowUpdated when the row is posted, as focus leaves it or UpdateCurrentRow is
            // called.
            if (ValidateRowAt(rowHandle, row) == null) { _oldValues.Clear(); RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, row)); }
        }

        // Raises ValidateRow for the row; a refused row is marked and raises InvalidRowException, whose arguments are returned (null when valid).
        private InvalidRowExceptionEventArgs ValidateRowAt(int rowHandle, object row)
        {
            var vr = new ValidateRowEventArgs(rowHandle, row);
            ValidateRow?.Invoke(this, vr);
            if (!(RowInvalid = !vr.Valid)) return null;
            var ie = new InvalidRowExceptionEventArgs(vr.ErrorText, row) { ExceptionMode = ExceptionMode.DisplayError };
            InvalidRowException?.Invoke(this, ie);
            return ie;
        }

        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(_focusedRowHandle, column, value); }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(_focusedRowHandle, Columns.ColumnByFieldName(fieldName), value); }

        public void SetColumnError(GridColumn column, string errorText) { SetColumnError(column, errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default); }
        public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType type)
        {
            var key = column ?? RowErrorKey;
            if (string.IsNullOrEmpty(errorText)) _columnErrors.Remove(key); else _columnErrors[key] = errorText;
            GridControl?.ShowColumnErrors(this);
        }
        private static readonly GridColumn RowErrorKey = new GridColumn();
        public string GetColumnError(GridColumn column) { string e; return _columnErrors.TryGetValue(column ?? RowErrorKey, out e) ? e : string.Empty; }
        public bool HasColumnErrors => _columnErrors.Count > 0;
        public void ClearColumnErrors() { _columnErrors.Clear(); GridControl?.ShowColumnErrors(this); }

        public bool PostEditor() { if (_activeEditor != null) SetRowCellValue(_focusedRowHandle, _editColumn, _activeEditor.EditValue); return true; }
        // A refused focused row, or one added by AddNewRow and not yet posted, is validated as it is left: DisplayError shows its error
        // and asks whether to correct it; Yes (or NoAction) keeps the row, No drops its edits and lets it be left.
        public bool UpdateCurrentRow()
        {
            var row = GetRow(_focusedRowHandle);
            if (!RowInvalid && row != _newRow || row == null) return true;
            var ie = ValidateRowAt(_focusedRowHandle, row);
            if (ie == null) return true;
            if (ie.ExceptionMode != ExceptionMode.DisplayError || MessageBox.Show(GridControl?.FindForm(), ie.ErrorText + "\r\nDo you want to correct the value?",
                ie.WindowCaption ?? "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error) != DialogResult.No) return false;
            CancelUpdateCurrentRow();
            return true;
        }
        public void CloseEditor() { PostEditor(); HideEditor(); }

        protected virtual RepositoryItem GetCellEditor(int rowHandle, GridColumn column) { return column.ColumnEdit; }

        // Opens the focused cell's editor (its column's repository item, else a text editor) over the cell, holding the cell's value.
        public void ShowEditor()
        {
            var column = FocusedColumn ?? VisibleColumns.FirstOrDefault();
            int index = VisibleColumns.IndexOf(column);
            if (_activeEditor != null || GridControl == null || index < 0 || !IsDataRow(_focusedRowHandle) || !Editable || OptionsBehavior.ReadOnly || !column.IsEditable) return;
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            if (e.Cancel) return;
            _editColumn = column;
            _activeEditor = GetCellEditor(_focusedRowHandle, column)?.CreateEditor() ?? new DevExpress.XtraEditors.TextEdit();
            _activeEditor.EditValue = GetRowCellValue(_focusedRowHandle, column);
            _activeEditor.KeyDown += (s, k) => { if (k.KeyCode == Keys.Enter) CloseEditor(); else if (k.KeyCode == Keys.Escape) HideEditor(); };
            // Focus moving elsewhere (another row, the dialog's OK) posts the edited value, as DevExpress does. The editor is removed once
            // the focus has moved: removed at once, Mono's focus change would stop at it and not validate the grid, so a refused row reached OK.
            _activeEditor.Leave += (s, k) => { if (s == _activeEditor) { PostEditor(); HideEditor(true); } };
            GridControl.AddEditor(_activeEditor, index, _focusedRowHandle);
            _activeEditor.Focus();
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        public void HideEditor() { HideEditor(false); }
        private void HideEditor(bool later)
        {
            var editor = _activeEditor;
            if (editor == null) return;
            _activeEditor = null;
            var grid = GridControl;
            Action remove = () => { grid?.Controls.Remove(editor); editor.Dispose(); };
            if (later && grid != null && grid.IsHandleCreated) grid.BeginInvoke(remove); else remove();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }
        // Drops the focused row's edits: a row added from the new-item row is removed, another gets its values back.
        public void CancelUpdateCurrentRow()
        {
            var row = GetFocusedRow();
            if (row != null && row == _newRow) DeleteRow(_focusedRowHandle);
            else if (row != null) foreach (var old in _oldValues.Where(o => !IsUnbound(row, o.Key))) DataHelper.SetValue(row, old.Key.FieldName, old.Value);
            _oldValues.Clear();
            RowInvalid = false;
            ClearColumnErrors();
            GridControl?.Invalidate();
        }
        public void RefreshRow(int rowHandle) { GridControl?.InvalidateRow(Math.Max(0, Math.Min(rowHandle, (GridControl?.RowCount ?? 1) - 1))); }

        public void AddNewRow()
        {
            object src = GridControl?.DataSource;
            if (src is IListSource ls) src = ls.GetList();
            var list = src as IList;
            var type = DataHelper.GetElementType(src);
            if (list == null || type == null || type.IsAbstract || RowInvalid || !UpdateCurrentRow()) return;
            var row = src is System.Data.DataView dv ? dv.AddNew() : Activator.CreateInstance(type);
            if (!(src is System.Data.DataView)) list.Add(row);
            RefreshData();
            int handle = _rows.IndexOf(row);
            // Focus moves to the new row before InitNewRow, as DevExpress focuses its new-item row first.
            FocusedRowHandle = handle;
            _newRow = row;
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(handle));
        }

        public void DeleteRow(int rowHandle)
        {
            var row = GetRow(rowHandle);
            if (row == null) return;
            RowInvalid = false;
            _columnErrors.Clear();
            object src = GridControl?.DataSource;
            if (src is IListSource ls) src = ls.GetList();
            if (row is System.Data.DataRowView drv) drv.Delete();
            else (src as IList)?.Remove(row);
            RefreshData();
        }

        public virtual int[] GetSelectedRows()
        {
            var sel = GridControl?.SelectedRowIndexes() ?? new int[0];
            if (sel.Length == 0 && IsDataRow(_focusedRowHandle)) return new[] { _focusedRowHandle };
            return sel;
        }
        public int SelectedRowsCount => GridControl?.SelectedRows.Count ?? 0;
        public bool IsRowSelected(int rowHandle) { return GetSelectedRows().Contains(rowHandle); }
        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(h); }
        public void SelectRow(int rowHandle) { if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.RowCount) GridControl.Rows[rowHandle].Selected = true; }
        public void UnselectRow(int rowHandle) { if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.RowCount) GridControl.Rows[rowHandle].Selected = false; }
        public void SelectAll() { GridControl?.SelectAll(); }
        public void ClearSelection() { GridControl?.ClearSelection(); }
        public void SelectRange(int start, int end) { for (int i = Math.Min(start, end); i <= Math.Max(start, end); i++) SelectRow(i); }

        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = _rows.Count - 1; }
        public void MoveNext() { FocusedRowHandle = _focusedRowHandle + 1; }
        public void MovePrev() { FocusedRowHandle = Math.Max(0, _focusedRowHandle - 1); }
        /// <summary>
        /// A page is a fixed 20 rows in this stub. For example, from row 5, MoveNextPage asks for
        /// row 25, which FocusedRowHandle clamps to the last row. DevExpress moves by the rows
        /// shown in the view.
        /// </summary>
        public void MoveNextPage() { FocusedRowHandle = _focusedRowHandle + 20; }
        public void MovePrevPage() { FocusedRowHandle = Math.Max(0, _focusedRowHandle - 20); }
        /// <summary>
        /// This scrolls the row to the top of the grid even when it is already in view. DevExpress
        /// scrolls only as far as needed.
        /// </summary>
        public void MakeRowVisible(int rowHandle) { if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.RowCount) GridControl.FirstDisplayedScrollingRowIndex = rowHandle; }
        /// <summary>
        /// When no row matches, this overload gives -1 from FindIndex, while the overload below and
        /// DevExpress give InvalidRowHandle.
        /// </summary>
        public int LocateByValue(string fieldName, object value) { return _rows.FindIndex(r => CriteriaEvaluator2.Same(DataHelper.GetValue(r, fieldName), value)); }
        public int LocateByValue(int startRowHandle, GridColumn column, object value) { for (int i = Math.Max(0, startRowHandle); i < _rows.Count; i++) if (CriteriaEvaluator2.Same(GetRowCellValue(i, column), value)) return i; return GridControlConst.InvalidRowHandle; }

        public void BeginSort() { _sortLock++; }
        public void EndSort() { if (--_sortLock <= 0) { _sortLock = 0; RefreshData(); EndSorting?.Invoke(this, EventArgs.Empty); } }
        internal void OnSortChanged() { if (_sortLock == 0) RefreshData(); }

        // A click on a column header (before sorting by it).
        public event Action<GridColumn> HeaderClicked;

        internal void OnHeaderClick(GridColumn column)
        {
            if (column != null) HeaderClicked?.Invoke(column);
            if (column == null || !column.OptionsColumn.AllowSort || !OptionsCustomization.AllowSort) return;
            var current = SortInfo.FirstOrDefault(s => s.Column == column)?.SortOrder ?? ColumnSortOrder.None;
            BeginSort();
            // Each header click sorts by that column alone: a column that was unsorted or
            // descending becomes ascending, and an ascending one becomes descending. DevExpress
            // also adds a column to the sort with Shift and clears it with Ctrl, which this stub
            // doesn't do.
            SortInfo.ClearSorting();
            SortInfo.Add(column, current == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending);
            EndSort();
        }

        internal void OnDataSourceChanged()
        {
            _unboundValues.Clear();
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumnsCore();
            RaiseDataSourceChanged();
        }

        // Creates one column for each property of the data source's rows.
        public override void PopulateColumns()
        {
            Columns.Clear();
            PopulateColumnsCore();
        }

        private void PopulateColumnsCore()
        {
            var grid = GridControl;
            if (grid == null) return;
            PropertyDescriptorCollection props;
            object src = grid.DataSource;
            if (src is IListSource ls) src = ls.GetList();
            if (src is ITypedList tl) props = tl.GetItemProperties(null);
            else
            {
                var type = DataHelper.GetElementType(src);
                var first = grid.GetSourceRows().FirstOrDefault();
                props = type != null && type != typeof(object) ? TypeDescriptor.GetProperties(type) : first != null ? TypeDescriptor.GetProperties(first) : PropertyDescriptorCollection.Empty;
            }
            int i = 0;
            foreach (PropertyDescriptor p in props)
            {
                if (!p.IsBrowsable) continue;
                var c = new GridColumn { FieldName = p.Name, ColumnType = p.PropertyType };
                c.SetVisibleIndexRaw(i++, true);
                Columns.Add(c);
            }
            LayoutChanged();
        }

        // Recomputes the shown rows: the data source's rows that pass the filters, in the sort order.
        public override void RefreshData()
        {
            var grid = GridControl;
            if (grid == null) { _rows = new List<object>(); return; }
            var focused = GetFocusedRow();
            IEnumerable<object> rows = grid.GetSourceRows().ToList();
            if (grid.DataSource != null && Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumnsCore();
            var crit = ActiveFilterEnabled ? CriteriaOperator.Parse(_activeFilterString) : null;
            var extra = CriteriaOperator.Parse(_extraFilter);
            var find = string.IsNullOrWhiteSpace(FindFilterText) ? null : FindFilterText.Trim();
            var list = new List<object>();
            int index = 0;
            foreach (var row in rows)
            {
                bool visible = (ReferenceEquals(crit, null) || CriteriaEvaluator2.Fit(crit, row, this)) && (ReferenceEquals(extra, null) || CriteriaEvaluator2.Fit(extra, row, this));
                if (visible && find != null) visible = VisibleColumns.Any(c => (Convert.ToString(GetCellValueCore(row, c)) ?? string.Empty).IndexOf(find, StringComparison.CurrentCultureIgnoreCase) >= 0);
                if (CustomRowFilter != null)
                {
                    var e = new RowFilterEventArgs(index, visible);
                    CustomRowFilter(this, e);
                    if (e.Handled) visible = e.Visible;
                }
                if (visible) list.Add(row);
                index++;
            }
            if (SortInfo.Count > 0)
            {
                IOrderedEnumerable<object> ordered = null;
                foreach (var s in SortInfo)
                {
                    var col = s.Column;
                    Func<object, object> key = r => GetCellValueCore(r, col);
                    var cmp = Comparer<object>.Create(CriteriaEvaluator2.Compare);
                    if (ordered == null) ordered = s.SortOrder == ColumnSortOrder.Descending ? list.OrderByDescending(key, cmp) : list.OrderBy(key, cmp);
                    else ordered = s.SortOrder == ColumnSortOrder.Descending ? ordered.ThenByDescending(key, cmp) : ordered.ThenBy(key, cmp);
                }
                list = ordered.ToList();
            }
            _rows = list;
            int newFocus = focused != null ? _rows.IndexOf(focused) : -1;
            if (newFocus < 0) newFocus = _rows.Count > 0 ? Math.Max(0, Math.Min(_focusedRowHandle, _rows.Count - 1)) : GridControlConst.InvalidRowHandle;
            int prev = _focusedRowHandle;
            _focusedRowHandle = newFocus;
            grid.SyncFromView(this);
            if (prev != newFocus) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, newFocus));
        }

        public override void LayoutChanged() { GridControl?.SyncFromView(this); }

        public void BestFitColumns() { foreach (var c in Columns) c.BestFit(); LayoutChanged(); }
        /// <summary>
        /// Both do nothing here, as this stub has no group rows. DevExpress expands or collapses
        /// every group row.
        /// </summary>
        public void ExpandAllGroups() { }
        public void CollapseAllGroups() { }

        public void ExportToText(string fileName, XtraPrinting.TextExportOptions options)
        {
            var sep = options?.Separator ?? "\t";
            var sb = new StringBuilder();
            var cols = VisibleColumns;
            sb.AppendLine(string.Join(sep, cols.Select(c => Quote(c.GetCaption(), sep, options))));
            for (int i = 0; i < RowCount; i++) sb.AppendLine(string.Join(sep, cols.Select(c => Quote(GetRowCellDisplayText(i, c), sep, options))));
            File.WriteAllText(fileName, sb.ToString());
        }

        private static string Quote(string s, string sep, XtraPrinting.TextExportOptions o)
        {
            s = s ?? string.Empty;
            return o != null && o.QuoteStringsWithSeparators && s.Contains(sep) ? "\"" + s.Replace("\"", "\"\"") + "\"" : s;
        }
        /// <summary>
        /// As with the GridControl's exports, XLS and XLSX are written here as tab-separated text,
        /// not spreadsheet files.
        /// </summary>
        public void ExportToXls(string fileName) { ExportToText(fileName, new XtraPrinting.TextExportOptions { Separator = "\t" }); }
        public void ExportToXlsx(string fileName) { ExportToXls(fileName); }
        public void ExportToCsv(string fileName) { ExportToText(fileName, new XtraPrinting.TextExportOptions { Separator = "," }); }

        // The layout as XML: each column's place, width and sort, and the properties the view allows to be saved.
        public override void SaveLayoutToStream(Stream stream)
        {
            // Column grouping (GroupIndex) is neither written nor restored by this stub, while
            // DevExpress's layout keeps it.
            var root = new XElement("XtraSerializer", new XAttribute("version", "1.0"), new XAttribute("application", "View"), new XAttribute("name", Name ?? string.Empty));
            var cols = new XElement("Columns");
            foreach (var c in Columns)
            {
                cols.Add(new XElement("Column",
                    new XAttribute("FieldName", c.FieldName ?? string.Empty), new XAttribute("Name", c.Name ?? string.Empty),
                    new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
                    new XAttribute("Caption", c.Caption ?? string.Empty),
                    new XAttribute("SortOrder", SortInfo.FirstOrDefault(s => s.Column == c)?.SortOrder ?? ColumnSortOrder.None),
                    new XAttribute("SortIndex", SortInfo.Select(s => s.Column).ToList().IndexOf(c))));
            }
            root.Add(cols);
            if (AllowSerialize("ActiveFilterString")) root.Add(new XElement("ActiveFilterString", _activeFilterString));
            if (AllowSerialize("FindFilterText")) root.Add(new XElement("FindFilterText", FindFilterText ?? string.Empty));
            var w = new StreamWriter(stream, new UTF8Encoding(false));
            new XDocument(root).Save(w);
            w.Flush();
        }

        public override void RestoreLayoutFromStream(Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            if (root == null) return;
            var sorts = new List<Tuple<int, GridColumn, ColumnSortOrder>>();
            foreach (var x in root.Element("Columns")?.Elements("Column") ?? Enumerable.Empty<XElement>())
            {
                var field = (string)x.Attribute("FieldName");
                var name = (string)x.Attribute("Name");
                var c = Columns.FirstOrDefault(col => col.Name == name && !string.IsNullOrEmpty(name)) ?? Columns.ColumnByFieldName(field);
                if (c == null) continue;
                c.Width = (int)x.Attribute("Width");
                var caption = (string)x.Attribute("Caption");
                if (!string.IsNullOrEmpty(caption)) c.Caption = caption;
                c.SetVisibleIndexRaw((int)x.Attribute("VisibleIndex"), (bool)x.Attribute("Visible"));
                ColumnSortOrder so;
                if (Enum.TryParse((string)x.Attribute("SortOrder"), out so) && so != ColumnSortOrder.None) sorts.Add(Tuple.Create((int)x.Attribute("SortIndex"), c, so));
            }
            BeginSort();
            SortInfo.ClearSorting();
            foreach (var s in sorts.OrderBy(t => t.Item1)) SortInfo.Add(s.Item2, s.Item3);
            var filter = root.Element("ActiveFilterString");
            if (filter != null && AllowSerialize("ActiveFilterString")) _activeFilterString = filter.Value;
            var findText = root.Element("FindFilterText");
            if (findText != null && AllowSerialize("FindFilterText")) FindFilterText = findText.Value;
            EndSort();
            RaiseLayout();
        }
    }

    internal static class CriteriaEvaluator2
    {
        public static bool Fit(CriteriaOperator crit, object row, ColumnView view)
        {
            return crit.Fit(new UnboundRow(row, view));
        }
        public static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null ? 0 : (a == null ? -1 : 1);
            if (a is IComparable c && a.GetType() == b.GetType()) return c.CompareTo(b);
            return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCultureIgnoreCase);
        }
        public static bool Same(object a, object b) { return Compare(a, b) == 0 || Equals(a, b); }
    }

    // Exposes a row's fields plus the view's unbound columns to the criteria evaluator.
    internal class UnboundRow : ICustomTypeDescriptor
    {
        private readonly object _row;
        private readonly ColumnView _view;
        public UnboundRow(object row, ColumnView view) { _row = row; _view = view; }
        public PropertyDescriptorCollection GetProperties()
        {
            var list = new List<PropertyDescriptor>();
            foreach (var c in _view.Columns) list.Add(new ColumnDescriptor(c, _view, _row));
            var inner = _row is ICustomTypeDescriptor ctd ? ctd.GetProperties() : TypeDescriptor.GetProperties(_row);
            foreach (PropertyDescriptor p in inner) if (!list.Any(l => l.Name == p.Name)) list.Add(new InnerDescriptor(p, _row));
            return new PropertyDescriptorCollection(list.ToArray());
        }
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) { return GetProperties(); }
        public AttributeCollection GetAttributes() { return AttributeCollection.Empty; }
        public string GetClassName() { return null; }
        public string GetComponentName() { return null; }
        public TypeConverter GetConverter() { return null; }
        public EventDescriptor GetDefaultEvent() { return null; }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return null; }
        public EventDescriptorCollection GetEvents() { return EventDescriptorCollection.Empty; }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return EventDescriptorCollection.Empty; }
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        private class ColumnDescriptor : PropertyDescriptor
        {
            private readonly GridColumn _c; private readonly ColumnView _v; private readonly object _row;
            public ColumnDescriptor(GridColumn c, ColumnView v, object row) : base(c.FieldName ?? string.Empty, null) { _c = c; _v = v; _row = row; }
            public override object GetValue(object component) { return _v.GetCellValueForRow(_row, _c); }
            public override Type ComponentType => typeof(UnboundRow);
            public override bool IsReadOnly => true;
            public override Type PropertyType => typeof(object);
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }

        private class InnerDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor _p; private readonly object _row;
            public InnerDescriptor(PropertyDescriptor p, object row) : base(p.Name, null) { _p = p; _row = row; }
            public override object GetValue(object component) { return _p.GetValue(_row); }
            public override Type ComponentType => typeof(UnboundRow);
            public override bool IsReadOnly => true;
            public override Type PropertyType => _p.PropertyType;
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }
        }
    }

    public class ViewFilter
    {
        private readonly ColumnView _view;
        internal ViewFilter(ColumnView view) { _view = view; }
        public void Clear() { _view.ActiveFilterString = string.Empty; }
        public bool IsEmpty => string.IsNullOrEmpty(_view.ActiveFilterString);
        public string Expression => _view.ActiveFilterString;
    }

    public static class GridControlConst
    {
        public const int InvalidRowHandle = int.MinValue + 1;
        public const int NewItemRowHandle = int.MinValue + 2;
        public const int AutoFilterRowHandle = int.MinValue + 3;
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction, object row)
        { Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetAction; Row = row; }
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Value { get; set; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Row { get; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex) { Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex; }
        public GridColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowEventArgs : EventArgs
    {
        public RowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }

    public class RowObjectEventArgs : RowEventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) : base(rowHandle) { Row = row; }
        public object Row { get; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class CellValueChangedEventArgs : RowEventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) : base(rowHandle) { Column = column; Value = value; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(string errorText, Exception exception) { ErrorText = errorText; Exception = exception; }
        public string ErrorText { get; set; }
        public Exception Exception { get; }
        public ExceptionMode ExceptionMode { get; set; }
        public string WindowCaption { get; set; }
    }

    public class InvalidRowExceptionEventArgs : ExceptionEventArgs
    {
        public InvalidRowExceptionEventArgs(string errorText, object row) : base(errorText, null) { Row = row; }
        public object Row { get; }
        public int RowHandle { get; set; }
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);


    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow, bool visible) { ListSourceRow = listSourceRow; Visible = visible; }
        public int ListSourceRow { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) { Cache = cache; Bounds = bounds; Appearance = appearance; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
    }

    public class CustomDrawObjectEventArgs : CustomDrawEventArgs
    {
        public CustomDrawObjectEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectPainterEx painter, ObjectInfoArgs info) : base(cache, bounds, appearance) { Painter = painter; Info = info; }
        public ObjectPainterEx Painter { get; }
        public ObjectInfoArgs Info { get; }
    }

    public class RowObjectCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectPainterEx painter, ObjectInfoArgs info, int rowHandle) : base(cache, bounds, appearance, painter, info) { RowHandle = rowHandle; }
        public int RowHandle { get; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    public class ObjectPainterEx : ObjectPainter
    {
        /// <summary>
        /// Draws nothing in this stub, unlike DevExpress's painters.
        /// </summary>
        public virtual void DrawObject(ObjectInfoArgs e) { }
    }
}

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() { }
        public System.ComponentModel.CollectionChangeAction Action { get; set; }
        public int ControllerRow { get; set; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public class GridOptionsView : ColumnViewOptionsView { }
    public enum GroupDrawMode { Default, Standard, Office2003, Office }
    public class GridOptionsMenu { public bool ShowSplitItem { get; set; } = true; public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; public bool EnableGroupPanelMenu { get; set; } = true; public bool ShowDateTimeGroupIntervalItems { get; set; } = true; public bool ShowGroupSortSummaryItems { get; set; } = true; public bool ShowAutoFilterRowItem { get; set; } = true; }
    public class GridOptionsNavigation { public bool AutoFocusNewRow { get; set; } public bool AutoMoveRowFocus { get; set; } = true; public bool EnterMoveNextColumn { get; set; } public bool UseTabKey { get; set; } = true; }
    public class GridOptionsBehavior : ColumnViewOptionsBehavior { }
    public class GridOptionsSelection : ColumnViewOptionsSelection { }

    public class GridViewAppearances
    {
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    public class GridView : ColumnView
    {
        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        /// <summary>
        /// The four CustomDraw events are never raised in this file because the DataGridView paints
        /// the grid. DevExpress raises them as it paints each footer, indicator, cell and header.
        /// </summary>
        public event RowObjectCustomDrawEventHandler CustomDrawFooter;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event DragObjectOverEventHandler DragObjectOver;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        /// <summary>
        /// Here CustomRowCellEdit is raised only as an editor opens, in GetCellEditor, so the
        /// repository item it picks does not change how the cell is shown. DevExpress raises it for
        /// each cell it shows.
        /// </summary>
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        // Raised for the editor of a cell being edited, after CustomRowCellEdit.
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

        protected override RepositoryItem GetCellEditor(int rowHandle, GridColumn column)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            CustomRowCellEditForEditing?.Invoke(this, e);
            return e.RepositoryItem;
        }

        public GridView() : this(null) { }
        public GridView(GridControl grid) : base(grid)
        {
            MouseUp += (s, e) =>
            {
                if (e.Button != MouseButtons.Right || PopupMenuShowing == null || GridControl == null) return;
                var hit = CalcHitInfo(e.Location);
                // A click on a column header gives MenuType User here, because only a data row
                // gives Row. DevExpress gives Column for a header.
                var args = new PopupMenuShowingEventArgs { HitInfo = hit, MenuType = hit.InRow ? GridMenuType.Row : GridMenuType.User, Menu = new GridViewMenu(this) };
                PopupMenuShowing(this, args);
                if (args.Allow && args.Menu.Items.Count > 0) args.Menu.ToContextMenu().Show(GridControl, e.Location);
            };
        }

        protected override string ViewName => "GridView";
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public int DetailHeight { get; set; } = 350;
        public int FixedLineWidth { get; set; } = 2;
        public object Images { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridViewAppearances Appearance2 { get; } = new GridViewAppearances();
        public new GridViewAppearances Appearance => Appearance2;
        public GridViewAppearances PaintAppearance => Appearance2;
        public int IndicatorWidth { get; set; } = -1;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public int RowHeight { get; set; } = -1;
        public string ViewCaption { get; set; }
        public GridColumnReadOnlyCollection GroupedColumns => new GridColumnReadOnlyCollection(Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList());
        // Setting it groups by the first columns in their visible order.
        public int GroupCount
        {
            get { return GroupedColumns.Count; }
            set { var cols = Columns.Cast<GridColumn>().OrderBy(c => c.VisibleIndex).ToList(); for (int i = 0; i < cols.Count && i < value; i++) if (cols[i].GroupIndex < 0) cols[i].GroupIndex = i; }
        }

        protected override object CreateViewInfo() { return new GridViewInfo(this); }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var info = new GridHitInfo();
            var grid = GridControl;
            if (grid == null) return info;
            var hit = grid.HitTest(pt.X, pt.Y);
            info.RowHandle = hit.RowIndex >= 0 ? hit.RowIndex : GridControlConst.InvalidRowHandle;
            info.Column = hit.ColumnIndex >= 0 && hit.ColumnIndex < grid.Columns.Count ? grid.Columns[hit.ColumnIndex].Tag as GridColumn : null;
            info.HitTest = hit.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell : hit.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column : GridHitTest.None;
            return info;
        }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        protected virtual void RaiseDragObjectOver(DragObjectOverEventArgs e) { DragObjectOver?.Invoke(this, e); }

        /// <summary>
        /// Only the back color, fore color and font of the appearance that the handlers fill are
        /// applied. The GridViewAppearances (EvenRow, FocusedRow and the rest) are not used in
        /// painting here, unlike DevExpress.
        /// </summary>
        internal void ApplyRowCellStyle(DataGridViewCellFormattingEventArgs e)
        {
            if (RowCellStyle == null && RowStyle == null) return;
            var col = GridControl.Columns[e.ColumnIndex].Tag as GridColumn;
            var app = new AppearanceObject();
            RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, app));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, col, app, GetRowCellValue(e.RowIndex, col)));
            if (!app.BackColor.IsEmpty) e.CellStyle.BackColor = app.BackColor;
            if (!app.ForeColor.IsEmpty) e.CellStyle.ForeColor = app.ForeColor;
            if (app.Options.UseFont) e.CellStyle.Font = app.Font;
        }

        /// <summary>
        /// The customization form, filter editor and find panel calls do nothing in this stub.
        /// DevExpress opens or closes those parts of the view.
        /// </summary>
        public void ShowCustomization() { }
        public void HideCustomization() { }
        public void ShowFilterEditor(GridColumn column) { }
        public void ShowFindPanel() { }
        public void HideFindPanel() { }
        public void ApplyFindFilter(string text) { FindFilterText = text; RefreshData(); }
        public bool IsGroupRow(int rowHandle) { return false; }
        public void ExpandMasterRow(int rowHandle) { }
        public void CollapseMasterRow(int rowHandle) { }
        /// <summary>
        /// Does nothing in this stub. DevExpress moves focus to the row that failed validation.
        /// </summary>
        public void FocusInvalidRow() { }
    }

    public class GridOptionsDetail : ColumnViewOptionsDetail { }

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, object cellValue) { RowHandle = rowHandle; Column = column; Appearance = appearance; CellValue = cellValue; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
        public object CellValue { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
        public bool HighPriority { get; set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowIndicatorCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance) : base(cache, bounds, appearance) { }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, ObjectPainterEx painter, GridColumnInfoArgs info, GridColumn column) : base(cache, bounds, appearance, painter, info) { Column = column; }
        public GridColumn Column { get; }
        public new GridColumnInfoArgs Info => (GridColumnInfoArgs)base.Info;
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        public List<ObjectInfoArgs> InnerElements { get; } = new List<ObjectInfoArgs>();
    }

    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column) : base(cache, bounds, appearance) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public string DisplayText { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class DragObjectDropInfo
    {
        public int Index { get; set; }
        public bool Valid { get; set; } = true;
    }

    public class DragObjectOverEventArgs : EventArgs
    {
        public DragObjectOverEventArgs(object dragObject, DragObjectDropInfo dropInfo) { DragObject = dragObject; DropInfo = dropInfo; }
        public object DragObject { get; }
        public DragObjectDropInfo DropInfo { get; }
    }
    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    public class InitNewRowEventArgs : RowEventArgs { public InitNewRowEventArgs(int rowHandle) : base(rowHandle) { } }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public enum GridMenuType { User, Summary, Column, Group, Row }

    public class GridViewMenu : DevExpress.Utils.Menu.DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public bool Allow { get; set; } = true;
        public GridHitInfo HitInfo { get; set; }
        public GridMenuType MenuType { get; set; }
        public GridViewMenu Menu { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, RowCell, Row, Column, ColumnEdge, RowIndicator, Footer, GroupPanel, EmptyRow }

    public class GridHitInfo
    {
        public int RowHandle { get; set; } = GridControlConst.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public GridHitTest HitTest { get; set; }
        public bool InRow => RowHandle >= 0;
        public bool InRowCell => HitTest == GridHitTest.RowCell;
        public bool InColumn => HitTest == GridHitTest.Column;
        public bool InColumnPanel => HitTest == GridHitTest.Column;
        public bool InDataRow => RowHandle >= 0;
        public bool IsValid => true;
    }

    public class GridElementsPainter
    {
        public ObjectPainterEx FooterCell { get; } = new ObjectPainterEx();
    }

    public class GridPainter
    {
        public GridElementsPainter ElementsPainter { get; } = new GridElementsPainter();
    }

    public class GridViewInfo : Views.Base.ViewInfo.BaseViewInfo
    {
        public GridViewInfo(GridView view) { View = view; }
        public GridView View { get; }
        public GridPainter Painter { get; } = new GridPainter();
        public GridViewRects ViewRects => new GridViewRects(View);
        protected bool IsPrinting => false;
    }

    public class GridViewRects
    {
        // The indicator's automatic width when the view leaves IndicatorWidth at -1.
        const int AutoIndicatorWidth = 12;
        readonly GridView _view;
        public GridViewRects(GridView view) { _view = view; }
        public int IndicatorWidth => _view.IndicatorWidth >= 0 ? _view.IndicatorWidth : AutoIndicatorWidth;
    }

    public class FooterCellInfoArgs : ObjectInfoArgs
    {
        public FooterCellInfoArgs(GraphicsCache cache) { Cache = cache; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public class BaseViewInfo { }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBand
    {
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; }
        public string Name { get; set; }
        public List<GridBand> Children { get; } = new List<GridBand>();
        public List<BandedGridColumn> Columns { get; } = new List<BandedGridColumn>();
    }

    public class GridBandCollection : Collection<GridBand>
    {
        public void AddRange(GridBand[] bands) { foreach (var b in bands) Add(b); }
    }

    public class BandedGridColumn : GridColumn { }

    public class BandedGridView : GridView
    {
        public BandedGridView() : this(null) { }
        public BandedGridView(GridControl grid) : base(grid) { }
        protected override string ViewName => "BandedGridView";
        public GridBandCollection Bands { get; } = new GridBandCollection();
    }
}

namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { FindControlFindButton, FindControlClearButton, FindNullPrompt }

    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();
        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.FindControlFindButton: return "Find";
                case GridStringId.FindControlClearButton: return "Clear";
                default: return "Enter text to search...";
            }
        }
    }
}

namespace DevExpress.XtraGrid.Controls
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;

    // The grid's find panel: a text box whose text filters the view, with find, clear and close buttons.
    public class FindControl : XtraUserControl
    {
        protected LayoutControlGroup lcGroupMain;
        protected LayoutControlItem lciCloseButton, lciFindButton, lciClearButton, lciFindEdit;
        private readonly GridView _view;

        public FindControl(GridView view, object findPanelProperties)
        {
            _view = view;
            lcGroupMain = new LayoutControlGroup();
            FindEdit = new TextEdit { Dock = DockStyle.Fill };
            FindButton = new SimpleButton { Text = "Find", Dock = DockStyle.Right, Width = 60 };
            ClearButton = new SimpleButton { Text = "Clear", Dock = DockStyle.Right, Width = 60 };
            CloseButton = new SimpleButton { Text = "x", Dock = DockStyle.Left, Width = 24 };
            lciCloseButton = new LayoutControlItem { Control = CloseButton };
            lciFindButton = new LayoutControlItem { Control = FindButton };
            lciClearButton = new LayoutControlItem { Control = ClearButton };
            lciFindEdit = new LayoutControlItem { Control = FindEdit };
            Controls.Add(FindEdit);
            Controls.Add(FindButton);
            Controls.Add(ClearButton);
            Controls.Add(CloseButton);
            Height = 30;
            // The find text is applied only by Find, Clear or Enter here. DevExpress's find panel
            // also applies it automatically, after FindDelay, as the text is typed.
            FindButton.Click += (s, e) => ApplyFind();
            ClearButton.Click += (s, e) => { FindEdit.EditValue = null; ApplyFind(); };
            // Closing only hides the panel, and the find filter stays applied. DevExpress clears
            // it on close when OptionsFind.ClearFindOnClose is set.
            CloseButton.Click += (s, e) => { Visible = false; };
            FindEdit.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ApplyFind(); };
        }

        public GridView View => _view;
        public TextEdit FindEdit { get; }
        public SimpleButton FindButton { get; }
        public SimpleButton ClearButton { get; }
        public SimpleButton CloseButton { get; }
        public LayoutControlGroup LayoutControlGroup => lcGroupMain;
        public new System.Windows.Forms.BorderStyle BorderStyle { get; set; }
        public void ApplyFind() { _view?.ApplyFindFilter(FindEdit.Text); }
        public void FocusFindEdit() { FindEdit.Focus(); }
    }
}
