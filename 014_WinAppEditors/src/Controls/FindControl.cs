using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.UICommon;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace WinApp.Editors.Controls
{
    public partial class FindControl : BaseUserControl
    {
        #region Properties and Vriables
        /// <summary>
        /// A GUID, which will be used to create an unique temporary sequence field.
        /// This field will be used to sort the dataset by the sequence within categories of the categorized lookup field.
        /// </summary>
        private readonly string _sequenceColumnName;

        /// <summary>
        /// Occurs when a row of the result grid is double clicked.
        /// </summary>
        public event GridRowSeletedEventHandler GridViewDoubleClick;

        /// <summary>
        /// Inactive edit field.
        /// </summary>
        public CheckEdit ShowInactiveEdit { get; set; }

        /// <summary>
        /// Gets the EntityGridView used by the control.
        /// </summary>
        public EntityGridView GridView { get { return this.grvMain; } }

        /// <summary>
        /// Determines if the grid view contains "Inactive" column.
        /// </summary>
        public bool ContainsInactiveGridViewColumn { get { return this.grvMain.Columns.ColumnByFieldName("Inactive") != null; } }

        /// <summary>
        /// The list of columns that should be hidden by default.
        /// </summary>
        private List<string> _defaultHiddenColumns;
        #endregion
        #region Construct
        public FindControl() : base()
        {
            InitializeComponent();

            // The name is unique per instance and prefixed with letters, so it cannot clash with a
            // field of the bound data and yields a valid column field name.
            _sequenceColumnName = "col" + Guid.NewGuid().ToString("N");

            this.grdMain.IsLayoutToBeSaved = true;

            // The grid's own double-click is re-raised through GridViewDoubleClick with this
            // control as sender.
            this.grvMain.NewDoubleClick += new GridRowSeletedEventHandler(gridView_DoubleClick);

            this.grvMain.LayoutRestored += GrvMain_LayoutRestored;
        }

		#endregion

		#region Methods

		#region General
		public string GetFilterString()
        {
            return InactiveCriteriaVisitor.GetFilterString(ContainsInactiveGridViewColumn, this.ShowInactiveEdit, this.GridView.ActiveFilterString);
        }
        #endregion
        #region Event Handlers and Event Methods
        private void GrvMain_LayoutRestored(object sender, EventArgs e)
        {
            // A restored layout with no columns means no data has been bound yet, so there is
            // nothing to filter.
            if (this.grvMain.Columns.Count > 0)
            {
                ApplyFilter(this.GetFilterString());
            }
        }

        private void FindControl_Load(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Show the common list panel only when a common list is set.
                this.pnlCommonList.Visible = _toShownCommonList;
                this.grvMain.MoveFirst();

            }
        }

        private void gridView_DoubleClick(object sender, IDNameCodeEntity entity)
        {
            if (this.GridViewDoubleClick != null)
            {
                this.GridViewDoubleClick(this, entity);
            }
        }
		#endregion
		#region Common List and Common List Filter
		#region Private Properties, Variables
		private bool _toShownCommonList;
		#endregion

		#region Public properties
		public void SetCommonList(FindControlCommonList commonList)
		{
			if (commonList != null)
			{
				SetCommonList(commonList.DataSource, commonList.CategoryItems);
			
			}
		}

		private void SetCommonList(List<IDNameCode> lkpDataSource, List<SortableIDID2> categoryItems)
        {
            if (lkpDataSource == null)
            {
                return;
            }

            this._toShownCommonList = true;
            // The "All" entry is keyed by code "0000"; the check keeps a repeated call from adding
            // it twice, since the caller's list is changed in place.
            if (!lkpDataSource.Exists(e => e.Code == "0000"))
            {
                lkpDataSource.Add(new IDNameCode() { ID = 0, Name = "All", Code = "0000" });
            }

            // Sorting by code puts "All" (code "0000") ahead of any entry whose code sorts after
            // it.
            this.lkpCommonList.BindDDL(lkpDataSource.OrderBy(c=>c.Code).ToList(), "ID", "Name");
           
            this.lkpCommonList.CategoryItems = categoryItems;

            var columns = this.grvMain.Columns;
            // The sequence column is added only once per instance; later calls find it by name and
            // reuse it.
            CreateSequenceColumnAndSort(columns);
        }
        #endregion

        #endregion

        /// <summary>
        /// Rebinds the control by changing the data binding property to the newly data binding property.
        /// </summary>
        public object DataSource
        {

            set
            {
               
                this.grdMain.DataSource = value;
				// Columns are regenerated for each new source, so hiding, ordering and the layout
				// restore below must run after this line.
				this.grvMain.PopulateColumns();

                // Hide fields should be hidden.
                HideColumns(this.DefaultHiddenColumns);

                // Modify the columns visible index.
                ChangeColumnsVisibleIndex();
             
                this.grvMain.BestFitColumns();

                // The view name is taken from the bound type, so each entity type gets its own
                // saved layout key; it must be set before the layout is restored.
                this.grvMain.Name = GetGridViewName(value);

                // Restore the gridview layout so that some settings that grid saved can be persisted, such as GridView's OptionsFilter.DefaultFilterEditorShowOperandTypeIcon.
                this.grdMain.LayoutManager.RestoreLayout(this.FindForm());

                // The filter is reapplied last so it also covers the inactive rows setting after
                // the layout restore.
                ApplyFilter(this.GetFilterString());
            }
        }

        public void ApplyFilter(string filter)
        {
            this.grvMain.ActiveFilterString = filter;
            this.fcMain.ApplyFilter();
        }

        private string GetGridViewName(object dataSource)
        {
            // A null source keeps the current view name.
            if (string.IsNullOrWhiteSpace(dataSource?.GetType().Name))
            {
                return this.grvMain.Name;
            }

            var type = dataSource.GetType();
            if (type.IsGenericType)
            {
                // For a generic list the first type argument names the view, e.g. a list of
                // Customer gives "grvCustomer".
                return GetGridViewNameCore(type.GetGenericArguments()[0]);
            }
            else if (typeof(XPInstantFeedbackSource).IsAssignableFrom(type))
            {
                return GetGridViewNameCore((dataSource as XPInstantFeedbackSource)?.ObjectType);
            }
            return this.grvMain.Name;
        }

        private string GetGridViewNameCore(Type type)
        {
            var sb = new StringBuilder();
            foreach (char ch in type.Name)
            {
                // Only letters are kept, so digits, underscores and generic markers such as "`1"
                // are dropped from the name.
                if (char.IsLetter(ch))
                {
                    sb.Append(ch);
                }
            }
            return $"grv{sb}";
        }

		/// <summary>
		/// Hide fields whose name is in the specified list.
		/// </summary>
		/// <param name="columnsToHide">
		/// A list of column names to be hid from result grid.
		/// If null passed as the parameter or there is no column in gridview that's name is in the filter list, no ciloumn will be hid in the grid.
		/// </param>
		public void HideColumns(List<string> columnsToHide)
        {
            if (columnsToHide == null || columnsToHide.Count == 0)
            {
                return;
            }

            for (int i = 0; i <= this.grvMain.Columns.Count - 1; i++)
            {
                if (this.grvMain.Columns[i].FieldName != null)
                {
                    // Names are matched without regard to case, so "createdby" hides a "CreatedBy"
                    // column.
                    if (columnsToHide.Exists(c => c.ToUpper() == this.grvMain.Columns[i].FieldName.ToUpper()))
                    {
                        this.grvMain.Columns[i].Visible = false;
                    }
                }
            }
        }

        #region Create Sequence Column and sort the dataset

        /// <summary>
        /// Creates a unique sequence column and sort the dataset be the new column in ascending order.
        /// </summary>
        /// <param name="cols"> The GridView column collection used by the gridView used in the control.</param>
        private void CreateSequenceColumnAndSort(GridColumnCollection cols)
        {
            var sequenceColumn = cols.ColumnByFieldName(_sequenceColumnName);

            // Create sequence column which is a unbound column and sort the gridview with that sequence column.
            if (sequenceColumn == null)
            {
                // Create a unbound column.
                sequenceColumn = new GridColumn();
                sequenceColumn.FieldName = _sequenceColumnName;
                // The unbound column has no data of its own; its values come from
                // grvMain_CustomUnboundColumnData.
                sequenceColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
                sequenceColumn.Visible = false;

                cols.Add(sequenceColumn);
            }
        }
		#endregion
		#region Change Columns Visible Index
		/// <summary>
		/// Changes the columns visible index.
		/// </summary>
		private void ChangeColumnsVisibleIndex()
        {
            // ID stays in the data for lookups but is hidden; Name and Code, when present, become
            // the first two visible columns.
            if (this.grvMain.Columns["ID"] != null)
            {
                this.grvMain.Columns["ID"].Visible = false;
            }

            if (this.grvMain.Columns["Name"] != null)
            {
                this.grvMain.Columns["Name"].VisibleIndex = 0;
            }

            if (this.grvMain.Columns["Code"] != null)
            {
                this.grvMain.Columns["Code"].VisibleIndex = 1;
            }
        }
        #endregion

        #region Default Hidden Columns
        private List<string> DefaultHiddenColumns
        {
            get
            {
                if (this._defaultHiddenColumns == null)
                {
                    this._defaultHiddenColumns = new List<string>();

                    // Standard columns should be hid by default.
                    this._defaultHiddenColumns.Add("TimeStamp");
                    this._defaultHiddenColumns.Add("CreatedDate");
                    this._defaultHiddenColumns.Add("CreatedBy");
                    this._defaultHiddenColumns.Add("ModifiedDate");
                    this._defaultHiddenColumns.Add("ModifiedBy");
                    this._defaultHiddenColumns.Add("Data");
                }

                return this._defaultHiddenColumns;
            }
        }
        #endregion

        /// <summary>
        /// Gets currently focused row data in the result gridview.
        /// </summary>
        public IDNameCodeEntity GetGridViewFocusedRowData()
        {
            return this.grvMain.GetFocusedRowEntity();
        }

        private void fcMain_FilterStringChanged(object sender, EventArgs e)
        {
            this.fcMain.ApplyFilter();
        }

        private void lkpCommonList_EditValueChanged(object sender, EventArgs e)
        {
            // Picking a category replaces the whole active filter, including any filter built in
            // the filter control.
            this.grvMain.ActiveFilterString = this.lkpCommonList.GetCategoryFilterString();

            // Sort the gridview by CommonListSequence.
            GridColumn gridColumn = this.grvMain.Columns.ColumnByFieldName(_sequenceColumnName);
            if (gridColumn != null)
            {
                // Sorting is done in one batch so the grid re-sorts once, not after each change.
                this.grvMain.BeginSort();
                this.grvMain.SortInfo.ClearSorting();
                this.grvMain.SortInfo.Add(gridColumn, DevExpress.Data.ColumnSortOrder.Ascending);
                this.grvMain.EndSort();
            }
        }

        private void grvMain_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            GridColumn column = this.grvMain.Columns.ColumnByFieldName(_sequenceColumnName);

            if (e.Column == column && e.IsGetData)
            {
                // Rows whose ID is not in the category items get no value and sort as empty.
                int id = this.grvMain.GetListSourceRowCellValue(e.ListSourceRowIndex, "ID").GetInt();

                var result = this.lkpCommonList.CategoryItems?.FirstOrDefault(c => c.ID == id);
                if (result != null)
                {
                    e.Value = result.Sequence;
                }
            }
        }
        #endregion
    }
}
