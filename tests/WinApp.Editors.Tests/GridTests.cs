using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using Xunit;

namespace WinApp.Editors.Tests
{
    public class GridTests
    {
        public class Drug
        {
            public int ID { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public bool Inactive { get; set; }
        }

        private static List<Drug> Drugs() => new List<Drug>
        {
            new Drug { ID = 1, Code = "A01", Name = "Aspirin" },
            new Drug { ID = 2, Code = "A02", Name = "Amoxicillin", Inactive = true },
            new Drug { ID = 3, Code = "B01", Name = "Benazepril" },
        };

        private class GridForm : Form
        {
            public readonly EntityGrid Grid = new EntityGrid { Name = "grdDrugs", Dock = DockStyle.Fill, IsLayoutToBeSaved = true };
            public GridForm() { Grid.MainView = new EntityGridView(Grid); Controls.Add(Grid); }
            public GridView View => (GridView)Grid.MainView;
        }

        [Fact]
        public void GridLayoutIsSavedAndRestoredButNotTheFilter()
        {
            App.SetProfileSetting(new ProfileSetting(Enums.UserProfileStorageType.Folder, UiTest.TempDir()));
            string[] restoredOrder = null;
            int restoredWidth = 0;
            string restoredFilter = null;
            UiTest.Run(() =>
            {
                using (var form = new GridForm())
                {
                    form.Grid.DataSource = Drugs();
                    form.View.Name = "grvDrugs";
                    form.View.Columns["Name"].VisibleIndex = 0;
                    form.View.Columns["Name"].Width = 180;
                    form.View.Columns["Inactive"].Visible = false;
                    form.View.ActiveFilterString = "[Code] Like 'A%'";
                    form.Grid.LayoutManager.SaveLayout(form);
                }
                using (var form = new GridForm())
                {
                    form.Grid.DataSource = Drugs();
                    form.View.Name = "grvDrugs";
                    form.Grid.LayoutManager.RestoreLayout(form);
                    restoredOrder = form.View.VisibleColumns.Select(c => c.FieldName).ToArray();
                    restoredWidth = form.View.Columns["Name"].Width;
                    restoredFilter = form.View.ActiveFilterString;
                }
            });
            Assert.Equal(new[] { "Name", "Code" }, restoredOrder);
            Assert.Equal(180, restoredWidth);
            Assert.Equal(string.Empty, restoredFilter);
        }

        [Fact]
        public void GridViewAnswersItsCellValuesOpenEditorAndGroupsFromTheGrid()
        {
            object styled = null, edited = null;
            bool editing = false, editingAfterMove = true, hasChanges = false;
            string posted = null;
            int groups = -1;
            UiTest.Run(() =>
            {
                using (var form = new GridForm())
                {
                    var drugs = Drugs();
                    form.Grid.DataSource = drugs;
                    form.Show();
                    var view = form.View;
                    view.RowCellStyle += (s, e) => { if (e.RowHandle == 1 && e.Column.FieldName == "Name") styled = e.CellValue; };
                    _ = form.Grid.Rows[1].Cells[view.VisibleColumns.IndexOf(view.Columns["Name"])].FormattedValue;
                    view.OptionsBehavior.Editable = true;
                    view.OptionsBehavior.ReadOnly = false;
                    view.FocusedRowHandle = 1;
                    view.FocusedColumn = view.Columns["Name"];
                    view.ShowEditor();
                    editing = view.IsEditing;
                    edited = view.ActiveEditor?.EditValue;
                    view.ActiveEditor.EditValue = "Ampicillin";
                    view.MoveNext();
                    editingAfterMove = view.ActiveEditor != null;
                    posted = drugs[1].Name;
                    hasChanges = ((BaseGridView)view).HasChanges;
                    view.Columns["Code"].GroupIndex = 0;
                    groups = view.GroupCount;
                }
            });
            Assert.Equal("Amoxicillin", styled);
            Assert.True(editing);
            Assert.Equal("Amoxicillin", edited);
            Assert.False(editingAfterMove);
            Assert.Equal("Ampicillin", posted);
            Assert.True(hasChanges);
            Assert.Equal(1, groups);
        }

        [Fact]
        public void FindDialogHidesInactiveEntitiesUntilAskedAndReturnsTheChosenOne()
        {
            string[] shownByDefault = null, shownWithInactive = null, shownFiltered = null;
            string chosen = null;
            App.SetProfileSetting(new ProfileSetting(Enums.UserProfileStorageType.Folder, UiTest.TempDir()));
            UiTest.Run(() =>
            {
                var config = new FindDialogConfig(Drugs(), false, true, null, null, null, "Drugs", null);
                using (var dialog = new FindDialog(config))
                {
                    dialog.Show();
                    UiTest.Pump();
                    var view = dialog.FilterControl.GridView;
                    string[] Names() => Enumerable.Range(0, view.RowCount).Select(i => (string)view.GetRowCellValue(i, "Name")).ToArray();
                    shownByDefault = Names();
                    dialog.ShowInactiveEdit.Checked = true;
                    shownWithInactive = Names();
                    dialog.FilterControl.ApplyFilter("[Name] Like 'A%'");
                    shownFiltered = Names();
                    view.FocusedRowHandle = 1;
                    dialog.AcceptButton.PerformClick();
                    chosen = dialog.SelectedEntity?.Code;
                }
            });
            Assert.Equal(new[] { "Aspirin", "Benazepril" }, shownByDefault);
            Assert.Equal(new[] { "Aspirin", "Amoxicillin", "Benazepril" }, shownWithInactive);
            Assert.Equal(new[] { "Aspirin", "Amoxicillin" }, shownFiltered);
            Assert.Equal("A02", chosen);
        }
    }
}
