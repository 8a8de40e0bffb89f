// Custom field screens: the tab control, the data grid of a grid-shaped tab with its table, the preview dialog and the field tree.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Interfaces;
using WinApp.GeneralModules.Modules.CustomFieldManagement.ToolBox;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    // Holds the custom tab pages of an entity.
    public class CustomFieldTabControl : XtraTabControl { }

    // A column of a custom field grid's table, bound to its field.
    public class CustomFieldDataColumn : DataColumn
    {
        public CustomFieldDataColumn(string columnName, SlimCustomTabField field) : base(columnName, typeof(object)) { Field = field; }
        public SlimCustomTabField Field { get; }
    }

    // The rows of a custom field grid; each row is a CustomFieldDataRow.
    public class CustomFieldDataTable : DataTable
    {
        protected override Type GetRowType() { return typeof(CustomFieldDataRow); }
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CustomFieldDataRow(builder); }

        // One entity's stored values of a tab: a column per field (inactive ones too when asked), a row per stored row.
        public static CustomFieldDataTable CreateInstance(IGMDataContextWrapper dc, CustomTab tab, IList<CustomFieldData> datas, int entityID, bool includeInactive)
        {
            var table = new CustomFieldDataTable { TableName = tab.Name };
            var fields = SlimCustomTab.Create(tab).Fields.Where(f => includeInactive || !f.Inactive).ToList();
            foreach (var field in fields)
                table.Columns.Add(new CustomFieldDataColumn(field.Name, field));
            foreach (var stored in datas.Where(d => d.EntityID == entityID && d.TabID == tab.ID).GroupBy(d => d.RowID).OrderBy(g => g.Key))
            {
                var row = (CustomFieldDataRow)table.NewRow();
                row.RowID = stored.Key ?? 0;
                foreach (var field in fields)
                    row[field.Name] = (object)stored.FirstOrDefault(d => d.FieldID == field.ID)?.Data ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }

        // Drops the rows and then the columns that hold no value.
        public void RemoveEmptyColumnAndRow()
        {
            foreach (var row in Rows.OfType<CustomFieldDataRow>().Where(r => r.AllCellEmpty()).ToList())
                Rows.Remove(row);
            foreach (var column in Columns.OfType<DataColumn>().Where(c => Rows.OfType<DataRow>().All(r => string.IsNullOrWhiteSpace(r[c]?.ToString()))).ToList())
                Columns.Remove(column);
        }
    }

    public class CustomFieldGridView : BaseGridView { }

    // A grid whose columns are the fields of a grid-shaped custom tab.
    public class CustomFieldGrid : BaseGrid
    {
        public void CreateColumns(SlimCustomTab tab)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)MainView;
            var service = L.Get<ICustomFieldService>();
            foreach (var field in tab.Fields.Where(f => !f.Inactive).OrderBy(f => f.Sequence))
            {
                var column = new CustomFieldGridColumn(field);
                column.ColumnEdit = service.Create_RI_Editor(field);
                view.Columns.Add(column);
            }
        }

        // Binds an empty table with one column per grid column.
        public void CreateAndBindDataTableSchema()
        {
            var table = new CustomFieldDataTable();
            foreach (var column in ((DevExpress.XtraGrid.Views.Grid.GridView)MainView).Columns.OfType<CustomFieldGridColumn>())
                table.Columns.Add(new CustomFieldDataColumn(column.FieldName, column.CustomTabField));
            DataSource = table;
        }
    }

    // Shows a custom tab as it will look, with empty values.
    public class PreviewLayoutDialog : OKCancelDialog
    {
        public PreviewLayoutDialog(SlimCustomTab tab)
        {
            Text = "Preview - " + tab.Name;
            Width = tab.Width ?? 700;
            Height = tab.Height ?? 500;
            var tabs = new CustomFieldTabControl { Dock = DockStyle.Fill };
            var page = CustomFieldTabPage.CreateTabPage(tab);
            tabs.TabPages.Add(page);
            page.CreateControlsWithoutValue();
            Controls.Add(tabs);
            tabs.BringToFront();
        }
    }

    public class FieldTreeListNode : TreeListNode
    {
        public CustomTabField CustomTabField { get; set; }
    }

    // The tab's fields grouped by the toolbox category of their data type; checked fields are the visible ones.
    public class FieldTreeList : TreeList
    {
        public static FieldTreeList CreateInstance(ComponentLibraryLoader loader, CustomTab tab, IList<CustomTabField> visibleFields, NodeChangedEventHandler nodeChanged)
        {
            var tree = new FieldTreeList { Dock = DockStyle.Fill, CheckBoxes = true };
            var service = L.Get<ICustomFieldService>();
            tree.BeginUnboundLoad();
            foreach (var category in loader.ToolBoxDataCategories)
            {
                var group = new FieldTreeListNode();
                group[0] = category.Name;
                foreach (var field in tab.CustomTabFields.OrderBy(f => f.Sequence))
                {
                    var type = service.GetPropertyByDataType(field.DataTypeID)?.ControlType?.FullName;
                    if (category.Items.All(i => i.WrappedToolboxItem?.TypeName != type)) continue;
                    var node = new FieldTreeListNode { CustomTabField = field, Checked = visibleFields.Any(v => v.ID == field.ID) };
                    node[0] = field.Name;
                    group.Nodes.Add(node);
                }
                if (group.Nodes.Count > 0) tree.Nodes.Add(group);
            }
            tree.EndUnboundLoad();
            tree.ExpandAll();
            tree.NodeChanged += nodeChanged;
            return tree;
        }
    }
}
