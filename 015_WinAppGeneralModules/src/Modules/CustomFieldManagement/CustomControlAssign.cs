/*
 * Loads stored custom-field values for one custom tab and writes them into the controls already
 * laid out on that tab page. CreateInstance picks the grid variant when the tab page displays as a
 * grid, and the per-field variant otherwise. The constructor reads all values once into
 * _fieldDatas: the tab's default values when isDefaultValue is set, and the given entity's values
 * otherwise. AssignValueToControl(bool) can first blank every descendant control, then runs the
 * subclass overload with no row ID. Both variants work inside the first PanelControl of the tab
 * page, which is the one CustomTabLayoutCreator adds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    internal abstract class CustomControlAssign
    {
        private readonly IGMDataContextWrapper _dc;
        /// <summary>
        /// Snapshot taken at construction; because it is a ToList copy, values saved later are only
        /// seen by a new instance.
        /// </summary>
        private readonly List<vCustomFieldData> _fieldDatas = new List<vCustomFieldData>();
        private readonly bool _isDefaultValue;
        private readonly CustomFieldTabPage _tp;

        private CustomControlAssign(IGMDataContextWrapper dc, int entityID, CustomFieldTabPage tp, bool isDefaultValue)
        {
            _dc = dc;
            _tp = tp;
            _isDefaultValue = isDefaultValue;
            // Defaults are read per entity type and tab, so entityID has no effect when
            // isDefaultValue is true.
            _fieldDatas = isDefaultValue
                              ? CustomFieldDataDAO.GetvCustomFieldDatas(_dc, tp.Data.EntityTypeID, _tp.Data.TabID, true).ToList()
                              : CustomFieldDataDAO.GetvCustomFieldDatas(_dc, tp.Data.EntityTypeID, entityID, _tp.Data.TabID).ToList();
        }

        public static CustomControlAssign CreateInstance(IGMDataContextWrapper dc, int entityID, CustomFieldTabPage tp, bool isDefaultValue)
        {
            if (tp.DisplayWay == CustomTabDisplayWay.Grid)
            {
                return new GridCustomControlAssign(dc, entityID, tp, isDefaultValue);
            }

            return new GeneralCustomControlAssign(dc, entityID, tp, isDefaultValue);
        }

        public void AssignValueToControl(bool clearOldValue)
        {
            if (clearOldValue)
            {
                // clear value of all custom fields on ui
                foreach (Control c in _tp.Descendants<Control>())
                {
                    // Every descendant is passed to SetEditValue with null, including panels and
                    // templates as well as the field editors.
                    L.Get<ICustomFieldService>().SetEditValue(c, null);
                }
            }

            // Outside default mode, a null row ID matches only values whose RowID is null; the
            // grid variant ignores the argument.
            AssignValueToControl(null);
        }

        public abstract void AssignValueToControl(int? rowIDForEditForm);

        #region Nested type: GeneralCustomControlAssign

        private class GeneralCustomControlAssign : CustomControlAssign
        {
            public GeneralCustomControlAssign(IGMDataContextWrapper dc, int entityID, CustomFieldTabPage tp,
                                              bool isDefaultValue)
                : base(dc, entityID, tp, isDefaultValue)
            {
            }

            public override void AssignValueToControl(int? rowIDForEditForm)
            {
                PanelControl resultPanel = _tp.Controls.OfType<PanelControl>().FirstOrDefault();

                if (resultPanel == null)
                {
                    return;
                }

                foreach (CustomFieldTemplate item in resultPanel.Descendants<CustomFieldTemplate>())
                {
                    if (item == null)
                    {
                        continue;
                    }

                    HandleEditForm(item, rowIDForEditForm);
                }
            }

            private void HandleEditForm(CustomFieldTemplate item, int? rowIDForEditForm)
            {
                if (item == null)
                {
                    return;
                }

                int fieldID = item.CustomField.ID;

                // Default values match on field alone, while entity values must also match the
                // row. When several values match, the first in load order wins.
                vCustomFieldData data = _isDefaultValue
                                            ? _fieldDatas.FirstOrDefault(d => d.FieldID == fieldID)
                                            : _fieldDatas.FirstOrDefault(d => d.FieldID == fieldID && d.RowID == rowIDForEditForm);

                // A field with no stored value keeps whatever its control already shows, unless
                // clearOldValue blanked it first.
                if (data == null)
                {
                    return;
                }

                L.Get<ICustomFieldService>().SetEditValue(item.CustomControl, data.Data);
            }
        }

        #endregion

        #region Nested type: GridCustomControlAssign

        private class GridCustomControlAssign : CustomControlAssign
        {
            public GridCustomControlAssign(IGMDataContextWrapper dc, int entityID, CustomFieldTabPage tp,
                                           bool isDefaultValue)
                : base(dc, entityID, tp, isDefaultValue)
            {
            }

            public override void AssignValueToControl(int? rowIDForEditForm)
            {
                BaseGrid grid = _tp.Controls.OfType<PanelControl>().FirstOrDefault().Controls[0] as BaseGrid;

                SetGridValue(grid);
            }

            private void SetGridValue(BaseGrid grid)
            {
                var dt = grid.DataSource as CustomFieldDataTable;

                if (dt == null)
                {
                    return;
                }

                // Rows are cleared before the empty check, so a tab with no stored values shows an
                // empty grid, not the previous rows.
                dt.Clear();

                if (_fieldDatas == null || _fieldDatas.Count <= 0)
                {
                    return;
                }

                CustomTab tab = CustomTabDAO.GetSingle(_dc, _tp.Data.TabID);

                // One grid row is added per distinct non-null RowID, in order of first appearance,
                // and values with no RowID are left out. For RowIDs 3, null, 3, 7 the grid gets
                // rows 3 and 7.
                foreach (int rowID in _fieldDatas.GroupBy(d => d.RowID).Select(g => g.Key).ToList().Where(x => x.HasValue).Select(x => x.Value))
                {
                    CustomFieldDataRow row = (CustomFieldDataRow)dt.Rows.Add();
                    row.RowID = rowID;
                    foreach (vCustomFieldData data in _fieldDatas.Where(d => d.RowID == rowID))
                    {
                        // find custom field
                        CustomTabField field = tab.CustomTabFields.Single(f => f.ID == data.FieldID);

                        CustomFieldDataColumn column = GetDataColumn(dt, field);

                        if (column != null)
                        {
                            row[column.ColumnName] = GetCellValue(field, data.Data);

                            if (field.DataTypeID == (int)CustomFieldDataTypeID.Multimedia)
                            {
                                // The cell shows a file path, while the raw stored ID is kept on
                                // the row and the update fields are reset to unchanged.
                                row.OrignialMultidediaID = data.Data;
                                row.UpdatedMultimediaID = null;
                                row.MultimediaChanged = false;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Null stays null. A multimedia value that parses as an integer becomes that file's
            /// path, so "42" gives the path of multimedia 42, and one that doesn't parse, like
            /// "abc", gives null. Every other type passes the raw string through.
            /// </summary>
            private static object GetCellValue(CustomTabField field, string data)
            {
                if (data == null)
                {
                    return null;
                }

                if (field.DataTypeID == (int)CustomFieldDataTypeID.Multimedia)
                {
                    int multimediaID;

                    if (Int32.TryParse(data, out multimediaID))
                    {
                        var dc = new GMDataContextWrapper();

                        return MultimediaFileName.GetMultimediaFilePath(dc, multimediaID, false, false);
                    }
                }
                else
                {
                    return data;
                }
                return null;
            }

            private static CustomFieldDataColumn GetDataColumn(DataTable dt, CustomTabField field)
            {
                // Columns without a Field are skipped; a null result means the field's value is
                // dropped.
                return dt.Columns.OfType<CustomFieldDataColumn>().FirstOrDefault(c => c.Field?.ID == field.ID);
            }
        }

        #endregion
    }
}
