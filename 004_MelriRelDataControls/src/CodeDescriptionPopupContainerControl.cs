/*
 * Hosts a checkable code and description grid inside a popup editor. BindDataSource flags the
 * preselected items, binds the list and writes their names into the owning editor. After that,
 * each checkbox change rewrites the owner's text from the flagged codes, and GetSelectedIDs reads
 * the flagged IDs back. Calling DrawHeaderCheckEdit replaces the Selected column caption with a
 * header checkbox that shows and toggles the state of all rows. These paths share the bound list
 * of FlagIDNameCodeDescription, whose Flag field holds each row's selection state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using MelriRel.DataControls;


namespace MelriRel.DataControls
{
    public partial class CodeDescriptionPopupContainerControl : PopupContainerControl
    {
        private readonly RepositoryItemCheckEdit chkHeader;

        /// <summary>
        /// Resolves to "Flag", the same field name the designer gives colSelected, so the grid's
        /// Columns lookup by this name finds the Selected column.
        /// </summary>
        private string FlagColumnName => DynamicPropertyHelper.GetPropertyName<FlagIDNameCodeDescription>(x => x.Flag);


        public CodeDescriptionPopupContainerControl()
        {
            this.chkHeader = new RepositoryItemCheckEdit {
                Caption = string.Empty
            };
            
            InitializeComponent();

            // The designer leaves the view non-editable and read-only; here it is made editable,
            // but only the Selected checkbox column accepts edits, while Code and Description stay
            // locked.
            this.grv.SetEditable(true);
            this.colSelected.OptionsColumn.AllowEdit = true;
            this.colSelected.OptionsColumn.ReadOnly = false;
            this.colSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colCode.OptionsColumn.AllowEdit = false;
            this.colCode.OptionsColumn.ReadOnly = true;
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
        }

        /// <summary>
        /// Marks items in place: for selectedIDs {3, 7} where only ID 3 exists in the list, item 3
        /// gets Flag = true and the editor shows its name alone. IDs with no matching item are
        /// ignored.
        /// </summary>
        public void BindDataSource(List<FlagIDNameCodeDescription> notCheckedDataSource, IList<int> selectedIDs, DXPopupContainerEdit pce)
        {
            var selectedList = new List<string>();
            foreach (var selectedID in selectedIDs)
            {
                var item = notCheckedDataSource.FirstOrDefault(l => l.ID == selectedID);
                if (item != null)
                {
                    item.Flag = true;
                    selectedList.Add(item.Name);
                }
            }

            grd.DataSource = notCheckedDataSource;
            pce.EditValue = string.Join(", ", selectedList.ToArray());
        }

        /// <summary>
        /// Must be called by the owner to enable the header checkbox, because the constructor does
        /// not attach these handlers.
        /// </summary>
        public void DrawHeaderCheckEdit()
        {
            this.grv.CustomDrawColumnHeader += GridView_CustomDrawColumnHeader;
            this.grv.MouseDown += GridView_MouseDown;
            this.colSelected.Caption = string.Empty;
            this.colSelected.OptionsColumn.ShowCaption = false;
        }

        /// <summary>
        /// Closing the editor and updating the row first commits a checkbox still being edited, so
        /// its Flag is included. IDs are sorted as text, so "10" comes before "9".
        /// </summary>
        public string GetSelectedIDs()
        {
            this.grv.CloseEditor();
            this.grv.UpdateCurrentRow();

            var list = grd.DataSource as List<FlagIDNameCodeDescription>;

            var selected = list?.Where(x => x.Flag).ToList();
            return string.Join(", ",
                selected.Select(x => x.ID.ToString()).OrderBy(x => x).ToArray());
        }

        /// <summary>
        /// PostEditor pushes the new check state into the row's Flag before the list is read.
        /// Without it, the change just made would be missing from the text.
        /// </summary>
        private void ChkSelected_CheckedChanged(object sender, EventArgs e)
        {
            this.grv.PostEditor();
            var pce = (DiagnosisCodePopupContainerEdit)PopupContainerProperties.OwnerEdit;

            var list = grd.DataSource as List<FlagIDNameCodeDescription>;

            var selected = list?.Where(x => x.Flag).ToList();
            // The owner's text becomes the flagged codes, sorted and joined with ", ".
            pce.EditValue = string.Join(", ",
                selected.Select(x => x.Code).OrderBy(x => x).ToArray());
        }

        /// <summary>
        /// Paints only the Flag column header: the default header is drawn without its caption, and
        /// the box appears checked when every data row is flagged. With zero rows, 0 equals 0, so
        /// it shows as checked.
        /// </summary>
        private void GridView_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == (sender as GridView).Columns[this.FlagColumnName])
            {
                e.Info.InnerElements.Clear();
                e.Painter.DrawObject(e.Info);
                e.Column.Caption = string.Empty;
                DrawCheckBox(e.Graphics, e.Bounds, this.GetCheckedCount() == this.grv.DataRowCount);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Walks the view's data rows by row handle 0 to DataRowCount − 1 and casts each Flag cell
        /// to bool. The find panel filters the view, so only rows that match the current search are
        /// counted.
        /// </summary>
        private int GetCheckedCount()
        {
            var count = 0;
            var column = this.grv.Columns[this.FlagColumnName];

            for (int i = 0; i < this.grv.DataRowCount; i++)
            {
                if ((bool)this.grv.GetRowCellValue(i, column))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Sets Flag through the view so the grid sees each change. Like the count, it covers only
        /// the rows the view currently holds.
        /// </summary>
        private void CheckAll()
        {
            var column = this.grv.Columns[this.FlagColumnName];

            for (int i = 0; i < this.grv.DataRowCount; i++)
            {
                this.grv.SetRowCellValue(i, column, true);
            }
        }

        private void UnChekAll()
        {
            var column = this.grv.Columns[this.FlagColumnName];

            for (int i = 0; i < this.grv.DataRowCount; i++)
            {
                this.grv.SetRowCellValue(i, column, false);
            }
        }

        /// <summary>
        /// A single left click on the Flag column header toggles all rows: if every row is flagged
        /// they are all cleared, otherwise they are all set. The hit test uses the cursor position
        /// converted to grid coordinates.
        /// </summary>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1 && e.Button == MouseButtons.Left)
            {
                var pt = this.grd.PointToClient(MousePosition);
                var hitInfo = this.grv.CalcHitInfo(pt);
                if (hitInfo.InColumn && hitInfo.Column.FieldName == this.FlagColumnName)
                {
                    if (this.GetCheckedCount() == this.grv.DataRowCount)
                    {
                        this.UnChekAll();
                    }
                    else
                    {
                        this.CheckAll();
                    }
                }
            }
        }
    }
}
