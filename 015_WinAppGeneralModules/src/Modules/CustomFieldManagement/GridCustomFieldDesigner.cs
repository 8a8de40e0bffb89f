/*
 * Edits the fields of a custom tab in a grid. LoadEntity fills display texts and binds the tab's
 * field collection to grdMain. Picking a data type opens a menu from ICustomFieldService in place
 * of the normal popup, and a menu click resets the field through InitCustomField. AllowEdit then
 * lets the type's property object decide whether the length, range and list columns can be edited.
 * List choices are edited in a nested grid inside a popup that is bound directly to the field's
 * list collection. LoadEntity needs _pmDataType, which DoInit_Common creates, so DoInit_Common
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using WinApp.GeneralModules.DataAccess.Entities;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using WinApp.UICommon;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.DataAccess.Extensions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using WinApp.DataAccess;
using WinApp.DataAccess.Constants;
using System.ComponentModel;
using WinApp.Exceptions;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.Interfaces;
using WinApp.Resources;

#pragma warning disable 1591

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    /// <summary>
    /// This designer is used for Grid view
    /// </summary>
    [ToolboxItem(true)]
    public partial class GridCustomFieldDesigner : BaseUserControl, IEntityControl, IHasChangesGetterComponent
    {
        /// <summary>
        /// Data type ID for the next new row: DataType_ItemClick sets it just before AddNewRow, and
        /// grvMain_InitNewRow copies it to the new field. It is only ever reassigned at that point,
        /// so it keeps the last type chosen.
        /// </summary>
        private int _currentNewDataTypeID = (int)CustomFieldDataTypeID.Unknown;

        /// <summary>
        /// Raised by grdMain_EmbeddedNavigatorButtonClick after a Remove click on a saved row in
        /// designer mode, after TryDeleteFromDatabase has run.
        /// </summary>
        public event NavigatorButtonClickEventHandler NavigatorButtonClick;

        /// <summary>
        /// Menu of data types, built in DoInit_Common or ReviewView. It also maps a type ID to its
        /// shown name for InitCustomField and LoadEntity.
        /// </summary>
        DataTypeMenuBase _pmDataType;

        /// <summary>
        /// Read only in DoInit_Common, so it must be set before initialization to get the reduced
        /// review layout.
        /// </summary>
        public bool IsReview { get; set; }

        public BaseGridView MainGridView => grvMain;

        public BaseGrid MainGrid => grdMain;

        public GridColumn ColName => colName;

        public bool UseEmbededDeletingMethod { get; set; } = true;

        /// <summary>
        /// Both views start editable. IsRuntimeDesigner can later turn editing off again.
        /// </summary>
        public GridCustomFieldDesigner()
        {
            InitializeComponent();

            //allow edit atleast listdatagridview
            grvMain.SetEditable(true);
            grvListData.SetEditable(true);
        }

        /// <summary>
        /// Tab whose fields are shown. Set by LoadEntity and used by ShowPreview.
        /// </summary>
        CustomTab _entity;


        /// <summary>
        /// Backing value for IsRuntimeDesigner. The main grid's Remove handler reads it to skip the
        /// database deletion path.
        /// </summary>
        private bool _isRuntimeDesigner;

        /// <summary>
        /// If it's runtime designer, editing in the grids is disabled
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsRuntimeDesigner
        {
            // Write-only. True makes both views non-editable and hides the new item row; false
            // restores editing and puts the new item row back at the top.
            set
            {
                if (value)
                {
                    grvListData.SetEditable(false);
                    grvMain.SetEditable(false);
                    grvMain.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                }
                else
                {
                    grvListData.SetEditable(true);
                    grvMain.SetEditable(true);
                    grvMain.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
                }

                _isRuntimeDesigner = value;
            }
        }

        public CustomTabField GetFocusedField()
        {
            // Null when the focused row is not a CustomTabField, for example when no row is
            // focused.
            return MainGridView.GetFocusedRow() as CustomTabField;
        }

        /// <summary>
        /// Review mode builds its own menu in ReviewView. Otherwise the menu is created only
        /// outside the designer.
        /// </summary>
        protected override void DoInit_Common()
        {
            if (IsReview)
            {
                ReviewView();
            }
            else
            {
                if (!DesignMode)
                {
                    _pmDataType = L.Get<ICustomFieldService>().CreateDataTypeMenu(components, bmDataType);
                    bmDataType.Items.AddRange(_pmDataType.GetBarItems().ToArray());
                }
            }

            pccListData.Height = 400;
            // Each button of the menu is routed to DataType_ItemClick, so choosing a type goes
            // through that handler in both modes.
            foreach (var item in _pmDataType.GetBarItems().Where(i => i is BarButtonItem))
            {
                item.ItemClick += DataType_ItemClick;
            }
        }

        /// <summary>
        /// Hides every column, then shows only name, type and list under review captions. The name
        /// length limit comes from DataConstraints.
        /// </summary>
        private void ReviewView()
        {
            foreach (GridColumn column in grvMain.Columns)
            {
                column.Visible = false;
            }

            colName.Visible = true;
            colDataType.Visible = true;
            colListNames.Visible = true;

            txtFieldName.MaxLength = DataConstraints.Max_Common_Name_Length;

            colName.Caption = "Attribute";
            colDataType.Caption = "Type";
            colListNames.Caption = "Choices";

            // Cleared so the review menu's items replace any already registered with the bar
            // manager.
            bmDataType.Items.Clear();

            _pmDataType = L.Get<ICustomFieldService>().CreateDataTypeMenu(components, bmDataType, true);
            bmDataType.Items.AddRange(_pmDataType.GetBarItems().ToArray());
        }

        /// <summary>
        /// Does nothing when the chosen type equals the focused field's type, or when the clicked
        /// item is not a data type button.
        /// </summary>
        private void DataType_ItemClick(object sender, ItemClickEventArgs e)
        {
            CustomTabField field = grvMain.GetFocusedRow() as CustomTabField;

            CustomFieldDataTypeBarButtonItem mi = e.Item as CustomFieldDataTypeBarButtonItem;
            if (mi == null)
            {
                return;
            }

            if (field == null || field.DataTypeID != mi.DataTypeID)
            {
                // With no focused field, a new row is added first. The focus handler is detached
                // during AddNewRow, so only the InitNewRow event sets up the row and it picks up
                // _currentNewDataTypeID.
                if (field == null)
                {
                    //it's FocusedRowChanged event will fire.

                    grvMain.FocusedRowChanged -= grvMain_FocusedRowChanged;
                    _currentNewDataTypeID = mi.DataTypeID;
                    grvMain.AddNewRow();
                    grvMain.FocusedRowChanged += grvMain_FocusedRowChanged;
                }

                // Writes the menu item's caption into the data type cell of the focused row.
                grvMain.SetFocusedRowCellValue(colDataType, e.Item.Caption);

                field = grvMain.GetFocusedRow() as CustomTabField;
                // Answering No returns before InitCustomField, so the field's type ID, length,
                // range and list data stay as they were.
                if (field != null && field.CustomFieldListDatas.Any())
                {
                    if (Messager.ShowConfirm(FindForm(), "There are some list datas. Are you sure to change the type?") == DialogResult.No)
                    {
                        return;
                    }
                }

                InitCustomField(field, mi.DataTypeID);
            }
        }

        /// <summary>
        /// The popup editor has no popup control of its own. The data type menu is shown at the
        /// editor's bottom-left corner, converted to screen coordinates.
        /// </summary>
        private void pceDataType_QueryPopUp(object sender, CancelEventArgs e)
        {
            PopupContainerEdit pce = sender as PopupContainerEdit;
            PopupContainerEditViewInfo viewInfo = pce.GetViewInfo() as PopupContainerEditViewInfo;
            Point pt = new Point(viewInfo.Bounds.Left, viewInfo.Bounds.Bottom);

            _pmDataType.ShowPopup(pce.PointToScreen(pt));

            //dont let it run popup event
            e.Cancel = true;
        }

        /// <summary>
        /// Resets a field for a new type: sets the shown name and ID, then clears length, list data
        /// and range. Length defaults to 200 only when the type's property supports length; for
        /// example, a type with SupportLength false keeps Length null. A null field or an Unknown
        /// type changes nothing.
        /// </summary>
        private void InitCustomField(CustomTabField field, int dataTypeID)
        {
            if (field == null || dataTypeID == (int)CustomFieldDataTypeID.Unknown)
            {
                return;
            }

            field.DataType = _pmDataType.GetDataTypeShownName(dataTypeID);
            field.DataTypeID = dataTypeID;

            //clear length
            field.Length = null;

            //clear list
            field.CustomFieldListDatas.Clear();

            //clear range
            field.RangeEnd = null;
            field.RangeStart = null;

            //configure length
            CustomFieldPropBase p = L.Get<ICustomFieldService>().GetPropertyByDataType(field.DataTypeID);
            if (p != null)
            {
                if (p.SupportLength)
                {
                    field.Length = 200;
                }
            }

            AllowEdit(dataTypeID);
        }

        private void grvMain_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // DisplayError shows the validation text and asks whether to correct it: Yes keeps the
            // invalid row focused, No drops the row's changes.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.DisplayError;
        }

        /// <summary>
        /// Builds a new data context wrapper for each validation. A ValidationException becomes the
        /// row's error text and marks it invalid, which leads to grvMain_InvalidRowException; other
        /// exception types are not caught here.
        /// </summary>
        private void grvMain_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            CustomTabField field = grvMain.GetFocusedRow() as CustomTabField;
            if (field == null)
            {
                e.ErrorText = "Unknown Error";
                e.Valid = false;
                return;
            }

            try
            {
                IGMDataContextWrapper wrapper = new GMDataContextWrapper(new GMDataContext());
                field.Validate(wrapper).ThrowException();
            }
            catch (ValidationException ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Focusing the new item row reuses the InitNewRow column setup with null arguments, so no
        /// field value is touched.
        /// </summary>
        private void grvMain_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (grvMain.IsNewItemRow(e.FocusedRowHandle))
            {
                grvMain_InitNewRow(null, null);
                return;
            }

            // Existing rows cannot change type in the cell; the other columns follow the focused
            // field's type.
            colDataType.OptionsColumn.AllowEdit = false;

            //allow edit depend on dataType
            AllowEdit(GetFocusedRowDataType());
        }

        /// <summary>
        /// Negative handles other than the new item row, such as group rows, are skipped.
        /// </summary>
        private void grvMain_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.RowHandle < 0 &&
                !grvMain.IsNewItemRow(e.RowHandle))
            {
                return;
            }

            CustomTabField field = grvMain.GetRow(e.RowHandle) as CustomTabField;
            if (field == null)
            {
                return;
            }

            // Range cells get an editor made by the field's type property from a slim copy of the
            // field, so the range editor depends on the data type.
            if (e.Column == colRangeStart ||
                e.Column == colRangeEnd)
            {
                CustomFieldPropBase p = L.Get<ICustomFieldService>().GetPropertyByDataType(field.DataTypeID);
                if (p != null)
                {
                    e.RepositoryItem = p.Create_RI_Editor(field.ToSlim());
                }
            }
        }

        /// <summary>
        /// Runs from the event and from grvMain_FocusedRowChanged with null arguments; only the
        /// event path writes the data type ID.
        /// </summary>
        private void grvMain_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (e != null)
            {
                CustomTabField field = grvMain.GetRow(e.RowHandle) as CustomTabField;
                if (field != null)
                {
                    field.DataTypeID = _currentNewDataTypeID;
                }
            }

            // Locks every column, then reopens only type, name, prompt and sort number, and only
            // those that are visible. In review mode that leaves type and name.
            foreach (GridColumn column in grvMain.Columns)
            {
                column.OptionsColumn.AllowEdit = false;
            }

            AllowEditIfVisible(colDataType);
            AllowEditIfVisible(colName);
            AllowEditIfVisible(colPrompt);
            AllowEditIfVisible(colSortNumber);
        }

        /// <summary>
        /// In runtime mode and on the new item row the click is left to the grid. Otherwise
        /// TryDeleteFromDatabase runs, possibly asking for confirmation, and subscribers are
        /// notified; its result is not used here.
        /// </summary>
        private void grdMain_EmbeddedNavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            //when delete, show message
            if (e.Button == grdMain.EmbeddedNavigator.Buttons.Remove)
            {
                //in runtime mode (control in forms), delete only in gui, we will force user to save changes
                //to database (cancel changes will not delete)
                if (_isRuntimeDesigner)
                {
                    return;
                }

                //in designer mode
                if (grvMain.IsNewItemRow(grvMain.FocusedRowHandle))
                {
                    return;
                }

                CustomTabField field;

                TryDeleteFromDatabase(e.Button.ButtonType, out field);

                NavigatorButtonClick?.Invoke(sender, e);
            }
        }

        private void AllowEditIfVisible(GridColumn column)
        {
            if (column.Visible)
            {
                column.OptionsColumn.AllowEdit = true;
            }
        }

        /// <summary>
        /// Binding the collection itself means that list rows added or edited in the popup go
        /// straight into the focused field's list data.
        /// </summary>
        private void pceListData_Enter(object sender, EventArgs e)
        {
            CustomTabField field = grvMain.GetFocusedRow() as CustomTabField;
            if (field == null)
            {
                return;
            }

            if (grvMain.FocusedColumn == colListNames)
            {
                //do not show private list data for filter
                grvListData.ActiveFilterString = $"{nameof(CustomFieldListData.IsPrivate)}=false";
                grvListData.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
                //use directly datasource
                grdListData.DataSource = field.CustomFieldListDatas;
            }
        }

        /// <summary>
        /// After the popup closes, the cell text is refreshed to the joined list names so that it
        /// shows the edits.
        /// </summary>
        private void pceListData_Closed(object sender, ClosedEventArgs e)
        {
            CustomTabField field = grvMain.GetFocusedRow() as CustomTabField;
            if (field == null)
            {
                return;
            }

            PopupContainerEdit pce = sender as PopupContainerEdit;

            if (grvMain.FocusedColumn == colListNames)
            {
                //we need to update EditValue directly here
                //bescause pce has no sense in the grid, we will not use GetEditValue
                pce.EditValue = field.JoinedListDataNames;
            }
        }

        /// <summary>
        /// Only existing rows reach DeleteListData.
        /// </summary>
        private void grdListData_EmbeddedNavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            //cannot remove newitemrow, because all editors are null
            if (e.Button == grdListData.EmbeddedNavigator.Buttons.Remove &&
                !grvListData.IsNewItemRow(grvListData.FocusedRowHandle))
            {
                DeleteListData(grvListData.FocusedRowHandle, e);
            }
        }

        private void grvListData_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            // Any exception from validation, not only a ValidationException, becomes the row's
            // error text.
            CustomFieldListData listData = grvListData.GetFocusedRow() as CustomFieldListData;
            if (listData == null)
            {
                return;
            }

            try
            {
                listData.Validate(new GMDataContextWrapper()).ThrowException();
            }
            catch (Exception ex)
            {
                e.ErrorText = ex.Message;
                e.Valid = false;
            }
        }

        /// <summary>
        /// Unsaved rows (ID &lt;= 0) and list data with nothing attached return without setting
        /// Handled, so the navigator removes them. For attached list data the removal is cancelled
        /// and a DeleteAttachedEntityException is thrown with its name and ID.
        /// </summary>
        private void DeleteListData(int rowHandle, NavigatorButtonClickEventArgs e)
        {
            CustomFieldListData editingListData = grvListData.GetRow(rowHandle) as CustomFieldListData;
            if (editingListData == null ||
                editingListData.ID <= 0)
            {
                return;
            }

            //if listData has been attached, should not be deleted
            IGMDataContextWrapper wrapper = new GMDataContextWrapper(new GMDataContext());
            if (!editingListData.HasAttached(wrapper))
            {
                return;
            }

            //cancel remove event
            e.Handled = true;

            throw new DeleteAttachedEntityException(editingListData.Name, editingListData.ID, string.Empty);
        }

        /// <summary>
        /// Unknown when no field is focused, which makes AllowEdit do nothing.
        /// </summary>
        private int GetFocusedRowDataType()
        {
            CustomTabField field = grvMain.GetFocusedRow() as CustomTabField;
            if (field == null)
            {
                return (int)CustomFieldDataTypeID.Unknown;
            }

            return field.DataTypeID;
        }

        /// <summary>
        /// Gives the type's property object the length, range and list columns to enable or
        /// disable. Skipped for Unknown or when no row is focused.
        /// </summary>
        private void AllowEdit(int dataType)
        {
            //if dataType is supported, let open some properties
            if (dataType == (int)CustomFieldDataTypeID.Unknown)
            {
                return;
            }

            CustomTabField field = grvMain.GetFocusedRow() as CustomTabField;
            if (field != null)
            {
                L.Get<ICustomFieldService>().GetPropertyByDataType(dataType).AllowEdit(colLength, colRangeStart, colRangeEnd, colListNames);
            }
        }

        /// <summary>
        /// Fills the shown DataType name and the joined ListNames before binding, because those
        /// columns display these texts rather than IDs. HasChanges is reset so that loading does
        /// not count as an edit, and rows are sorted by sort number.
        /// </summary>
        public void LoadEntity(IEntity entity)
        {
            _entity = (CustomTab)entity;

            //init data type text
            foreach (var field in _entity.CustomTabFields)
            {
                field.DataType = _pmDataType.GetDataTypeShownName(field.DataTypeID);
                field.ListNames = field.JoinedListDataNames;
            }

            grdMain.DataSource = _entity.CustomTabFields;
            AllowEdit(GetFocusedRowDataType());

            HasChanges = false;
            
            colSortNumber.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
        }

        public void CancelEdit()
        {

        }

        public void EndEdit()
        {

        }


        /// <summary>
        /// Shows a modal preview built from a slim copy of the loaded tab, so LoadEntity must have
        /// run first.
        /// </summary>
        public void ShowPreview()
        {
            using (var dlg = new PreviewLayoutDialog(_entity.ToSlim()))
            {
                dlg.ShowDialog(this.FindForm());
            }
        }

        /// <summary>
        /// Returns true with deletedField set only for a saved field that has no attached data, or
        /// whose deletion the user confirms. Other buttons, no focus, unsaved fields and a No
        /// answer return false.
        /// </summary>
        public bool TryDeleteFromDatabase(NavigatorButtonType buttonType, out CustomTabField deletedField)
        {
            deletedField = null;
            if (buttonType == NavigatorButtonType.Remove)
            {
                var field = GetFocusedField();
                if (field == null)
                {
                    return false;
                }

                //let it delete from memory
                if (field.ID <= 0)
                {
                    field.CustomTab = null;//must remove from this CustomTab
                    return false;
                }

                var wrapper = L.Get<IGMDataContextWrapperFactory>().Create();
                if (!field.HasAttached(wrapper))
                {
                    deletedField = field;
                    return true;
                }

                //ask user
                if (Messager.ShowConfirm(this, StringResources.THE_SELECTED_FIELD_HAS_DATAS_ARE_YOU_SURE_TO_DELETED) == DialogResult.Yes)
                {
                    deletedField = field;
                    return true;
                }
            }

            return false;
        }
    }
}
