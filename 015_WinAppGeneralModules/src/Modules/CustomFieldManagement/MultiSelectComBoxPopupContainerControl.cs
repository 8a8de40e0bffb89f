/*
 * Shows a custom field's list entries in a grid with a "Selected" check column, where the user can
 * check entries, add private entries through the new-item row at the top, and remove saved entries
 * with the navigator. The owning repository item assigns grd.DataSource and then calls SetField.
 * After that, CheckListDatas pushes a set of IDs into the checkboxes and SelectedIDs reads them
 * back as a comma-joined string. Each committed row edit saves the whole list, reloads it for the
 * field, and keeps shared entries plus only those private entries created in this control, which
 * are tracked in _privateSlimCustomFieldListData.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using WinApp.Editors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.Editors.DXUtil;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    /// <summary>
    /// The comoponent to created custom field  combo box PopupContainerControl
    /// </summary>
    public partial class MultiSelectComBoxPopupContainerControl : WinApp.Editors.Controls.BaseUserControl
    {
        /// <summary>
        /// Set by SetField and read by grv_InitNewRow and grv_RowUpdated for its ID, so SetField
        /// must run before the user adds or edits rows.
        /// </summary>
        SlimCustomTabField _field;
        /// <summary>
        /// Rows created through the new-item row here; the reload in grv_RowUpdated keeps a private
        /// entry only if its Name matches one of these, and deleting a row drops the entry with the
        /// same Name.
        /// </summary>
        IList<SlimCustomFieldListData> _privateSlimCustomFieldListData;

        /// <summary>
        /// The grid control in this  PopupContainerControl
        /// </summary>
        public DevExpress.XtraGrid.GridControl GridControl { get { return grd; } }

        /// <summary>
        /// DataSource in this PopupContainerControl
        /// </summary>
        public IList<SlimCustomFieldListData> DataSource { get { return grd.DataSource as IList<SlimCustomFieldListData>; } }

        /// <summary>
        /// Editing is switched on and RowUpdated is hooked here rather than in the designer;
        /// registering colSelected with the header extender makes its header checkbox toggle every
        /// row.
        /// </summary>
        public MultiSelectComBoxPopupContainerControl()
        {
            InitializeComponent();
            this.grv.SetEditable(true);
            this.grv.RowUpdated += grv_RowUpdated;
            this.grvColumnHeaderExtender.Columns.Add(colSelected);
            _privateSlimCustomFieldListData = new List<SlimCustomFieldListData>();
        }


        /// <summary>
        /// Stores the field and returns early when the grid holds no list, so callers assign the
        /// data source before this call.
        /// </summary>
        public void SetField(SlimCustomTabField field)
        {
            _field = field;
            var database = this.grd.DataSource as IList<SlimCustomFieldListData>;
            if (database == null)
            {
                return;
            }
            IList<int> ids = database.Where(x => x.Selected).Select(x => x.ID).ToList();
        }

        /// <summary>
        /// Only rows with a positive ID change; rows with ID 0 or less keep their current check.
        /// Example: value {2,5} over rows with IDs 2, 3 and 5 checks 2 and 5 and unchecks 3.
        /// </summary>
        public void CheckListDatas(IList<int> value)
        {
            if (this.DataSource != null)
            {
                foreach (var item in this.DataSource)
                {
                    if (item.ID > 0)
                    {
                        item.Selected = value.Any(x => x == item.ID);
                    }
                }
                // The items were changed directly, so the grid must be told to redraw them.
                grd.RefreshDataSource();
            }
        }

        /// <summary>
        /// IDs of checked rows in list order, e.g. rows 2 and 5 checked gives "2,5"; empty string
        /// when no list is bound or nothing is checked.
        /// </summary>
        public string SelectedIDs
        {
            get
            {
                if (this.DataSource != null)
                {
                    IList<int> ids = this.DataSource.Where(x => x.Selected).Select(x => x.ID).ToList();
                    return string.Join(",", ids);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Header checkbox sets every row, including those with ID 0 or less, unlike
        /// CheckListDatas.
        /// </summary>
        void grvColumnHeaderExtender_ColumnCheckedChanged(object sender, WinApp.Editors.DXUtil.ColumnCheckedChangedEventArgs e)
        {
            foreach (SlimCustomFieldListData item in grd.DataSource as IList<SlimCustomFieldListData>)
            {
                item.Selected = e.Checked;
            }
            grd.RefreshDataSource();
        }



        /// <summary>
        /// A new row starts unchecked, is tied to the current field, marked private and remembered
        /// for the reload filter.
        /// </summary>
        private void grv_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            grv.SetRowCellValue(e.RowHandle, colSelected, false);
            SlimCustomFieldListData slimCustom = grv.GetRow(e.RowHandle) as SlimCustomFieldListData;
            if (slimCustom != null)
            {
                slimCustom.FieldID = _field.ID;
                slimCustom.IsPrivate = true;
                _privateSlimCustomFieldListData.Add(slimCustom);
            }
        }

        private void grv_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            // The maximum Name length comes from the Name column of the CustomFieldListData
            // entity, not the slim type shown in the grid.
            var lenth = DynamicPropertyHelper.GetColumnNameLength<WinApp.GeneralModules.DataAccess.Entities.CustomFieldListData>(c => c.Name);
            WinApp.GeneralModules.Helpers.UIValidator.ValidateGridNameColumn<WinApp.GeneralModules.DataAccess.BizEntities.SlimCustomFieldListData>(sender as GridView, e, lenth, "Name", false);
        }

        /// <summary>
        /// Checked IDs are captured before saving and passed to the reload. Among reloaded private
        /// entries, one is kept only if its Name matches a remembered private row and no entry with
        /// that Name is already kept, so same-named private entries appear once.
        /// </summary>
        private void grv_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            var database = this.grd.DataSource as IList<SlimCustomFieldListData>;
            List<int> ids = database?.Where(x => x.Selected).Select(x => x.ID).ToList();
            CustomTabDAO.SaveCustomFieldListDatas(grd.DataSource as IList<SlimCustomFieldListData>);
            // Stored before the data source is replaced and restored afterwards; it is a row
            // handle, so the focus returns to the same position in the new list.
            int focusedrowHandle = grv.FocusedRowHandle;
            var result = CustomTabFieldDAO.GetFieldListDatas(_field.ID, ids);
            IList<SlimCustomFieldListData> newSlimCustoms = new List<SlimCustomFieldListData>();
            foreach (var slimCustom in result)
            {
                if (!slimCustom.IsPrivate)
                {
                    newSlimCustoms.Add(slimCustom);
                }
                else if (_privateSlimCustomFieldListData.Any(p => p.Name == slimCustom.Name) && !newSlimCustoms.Any(p => p.Name == slimCustom.Name))
                {
                    newSlimCustoms.Add(slimCustom);
                }
            }
            var resultEntitySet = newSlimCustoms.ToEntitySet();
            grd.DataSource = resultEntitySet;
            
            grd.RefreshDataSource();
            grv.FocusedRowHandle = focusedrowHandle;
        }

        private void grv_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            // Suppresses the grid's default error handling for a row that fails grv_ValidateRow.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// Only saved rows (ID &gt; 0) are deleted, and never the new-item row. On
        /// DeleteAttachedEntityException, Handled stops the grid's default remove, so the row
        /// stays, and the exception still propagates to the caller.
        /// </summary>
        private void grd_EmbeddedNavigatorButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            if (e.Button == grd.EmbeddedNavigator.Buttons.Remove && !grv.IsNewItemRow(grv.FocusedRowHandle))
            {
                object row = grv.GetRow(grv.FocusedRowHandle);
                SlimCustomFieldListData obj = row as SlimCustomFieldListData;
                
                if (obj != null && obj.ID > 0)
                {
                    try
                    {
                        CustomTabDAO.DeleteCustomFieldListData(obj);
                        var privateCSF = _privateSlimCustomFieldListData.FirstOrDefault(p => p.Name == obj.Name);
                        if (privateCSF != null)
                        {
                            _privateSlimCustomFieldListData.Remove(privateCSF);
                        }
                    }
                    catch (WinApp.Exceptions.DeleteAttachedEntityException)
                    {
                        e.Handled = true;
                        throw;
                    }
                }
            }
        }
    }
}
