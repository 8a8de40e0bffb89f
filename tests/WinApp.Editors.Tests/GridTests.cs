/*
 * Tests the grid controls and the find dialog against an in-memory list of three drugs, one of
 * them inactive. GridForm hosts an EntityGrid with an EntityGridView; one test saves the layout to
 * a temporary profile folder and restores it into a fresh form, another drives cell editing with
 * mouse and key messages sent straight to WndProc, and a third filters and picks a row in
 * FindDialog. The profile setting is set before any layout is saved or the find dialog is opened.
 */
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
        /// <summary>
        /// Its four properties become the grid's columns; Inactive marks the drug that the find
        /// dialog hides by default.
        /// </summary>
        public class Drug
        {
            public int ID { get; set; }
            public string Code { get; set; }
            public string Name { get; set; }
            public bool Inactive { get; set; }
        }

        /// <summary>
        /// Built anew on each call, so changes made in one test never reach another; the second
        /// drug is the inactive one.
        /// </summary>
        private static List<Drug> Drugs() => new List<Drug>
        {
            new Drug { ID = 1, Code = "A01", Name = "Aspirin" },
            new Drug { ID = 2, Code = "A02", Name = "Amoxicillin", Inactive = true },
            new Drug { ID = 3, Code = "B01", Name = "Benazepril" },
        };

        private class GridForm : Form
        {
            /// <summary>
            /// The layout test gives both forms the same grid name and the same view name before
            /// saving and then restoring.
            /// </summary>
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
                    // Name is moved first and widened, Inactive is hidden and a filter is set; the
                    // restore must bring back the order Name then Code and the width 180, but no
                    // filter.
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

        private static readonly System.Reflection.MethodInfo WndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        // A left click at the middle of the rectangle, as the control receives it.
        private static void Click(Control control, System.Drawing.Rectangle r)
        {
            // Button down carries MK_LBUTTON (1) in wParam, and lParam packs the centre as y in
            // the high word and x in the low word; a rectangle at X 10, Y 20, 100 wide and 18 high
            // gives x 60 and y 29, so lParam is 29 << 16 | 60.
            foreach (int msg in new[] { 0x201, 0x202 }) // WM_LBUTTONDOWN, WM_LBUTTONUP
                WndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (System.IntPtr)(msg == 0x201 ? 1 : 0), (System.IntPtr)((r.Y + r.Height / 2) << 16 | (r.X + r.Width / 2))) });
            UiTest.Pump(2);
        }

        // Types the text ('\r' is Enter) into the focused control as the message loop hands it on: WM_KEYDOWN, and unless that was
        // taken as a dialog key, WM_CHAR to the same control.
        private static void Type(Control root, string text)
        {
            foreach (char ch in text)
            {
                Control focused = root;
                // Walks down from root, at each level following the child that contains focus, and
                // stops at the innermost focused control.
                for (var inner = focused.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus); inner != null; inner = inner.Controls.Cast<Control>().FirstOrDefault(c => c.ContainsFocus)) focused = inner;
                // A letter's virtual key is its upper-case code, so 'a' and 'A' both send 0x41,
                // while '\r' sends Keys.Enter instead.
                var down = Message.Create(focused.Handle, 0x100, (System.IntPtr)(ch == '\r' ? (int)Keys.Enter : char.ToUpperInvariant(ch)), System.IntPtr.Zero);
                // PreProcessMessage returns true when the key is taken as a dialog or command key;
                // then neither WM_KEYDOWN nor WM_CHAR is delivered, as the message loop would skip
                // them.
                if (!focused.PreProcessMessage(ref down))
                {
                    WndProc.Invoke(focused, new object[] { down });
                    WndProc.Invoke(focused, new object[] { Message.Create(focused.Handle, 0x102, (System.IntPtr)ch, System.IntPtr.Zero) });
                }
                UiTest.Pump(2);
            }
        }

        [Fact]
        public void GridViewAnswersItsCellValuesOpenEditorAndGroupsFromTheGrid()
        {
            object styled = null, edited = null;
            bool editing = false, editingAfterEnter = true, hasChanges = false;
            string posted = null, refusedError = null, mendedError = null;
            string[] added = null;
            int groups = -1, okWhileRefused = -1, okMended = -1, okAfterEscape = -1, rowsAfterEscape = -1;
            UiTest.Run(() =>
            {
                using (var form = new GridForm())
                {
                    var drugs = Drugs();
                    // A fourth drug with no name, row 3, is the one ValidateRow later refuses
                    // until a name is typed.
                    drugs.Add(new Drug { ID = 4, Code = "C01" });
                    var view = form.View;
                    view.OptionsBehavior.Editable = true;
                    view.OptionsBehavior.ReadOnly = false;
                    view.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
                    // A name is required, as the Schedule Settings dialogs' ValidateRow asks.
                    view.ValidateRow += (s, e) => { bool blank = string.IsNullOrEmpty(((Drug)e.Row).Name); view.SetColumnError(view.Columns["Name"], blank ? "Name is required." : null); e.Valid = !blank; };
                    int clicks = 0;
                    var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
                    ok.Click += (s, e) => clicks++;
                    form.Controls.Add(ok);
                    form.Grid.DataSource = drugs;
                    form.Show();
                    UiTest.Pump();
                    // Keeps only the first value seen for row 1's Name cell; the assert expects
                    // the read of FormattedValue below to raise the event, so the value is the
                    // second drug's name.
                    view.RowCellStyle += (s, e) => { if (e.RowHandle == 1 && e.Column.FieldName == "Name") styled = styled ?? e.CellValue; };
                    // The position among visible columns serves as the cell index for
                    // Rows[...].Cells and GetCellDisplayRectangle.
                    int name = view.VisibleColumns.IndexOf(view.Columns["Name"]);
                    _ = form.Grid.Rows[1].Cells[name].FormattedValue;
                    // One click on a cell of another row opens its editor.
                    Click(form.Grid, form.Grid.GetCellDisplayRectangle(name, 1, false));
                    editing = view.IsEditing;
                    edited = view.ActiveEditor?.EditValue;
                    // Enter closes it; a key typed on the cell opens the editor with that key first.
                    Type(form, "\r");
                    editingAfterEnter = view.IsEditing;
                    Type(form, "Ampicillin\r");
                    posted = drugs[1].Name;
                    hasChanges = ((BaseGridView)view).HasChanges;
                    // Two rows typed on the new-item row, each ended by Enter.
                    Click(form.Grid, form.Grid.GetCellDisplayRectangle(name, drugs.Count, false));
                    Type(form, "Zestril\rZocor\r");
                    // The first four drugs were there before, so Skip(4) leaves only the rows
                    // added from the new-item row.
                    added = drugs.Skip(4).Select(d => d.Name).ToArray();
                    // A row left without its name: OK isn't reached and the error shows on its cell, until the name is typed.
                    Click(form.Grid, form.Grid.GetCellDisplayRectangle(name, 3, false));
                    Click(ok, ok.ClientRectangle);
                    // A count still at 0 means the refused row kept the click from reaching the OK
                    // button.
                    okWhileRefused = clicks;
                    refusedError = form.Grid.Rows[3].Cells[name].ErrorText;
                    Type(form, "Cozaar\r");
                    mendedError = form.Grid.Rows[3].Cells[name].ErrorText;
                    Click(ok, ok.ClientRectangle);
                    okMended = clicks;
                    // A row added from the new-item row and left empty is refused by OK; Escape removes it, and OK is reached.
                    Click(form.Grid, form.Grid.GetCellDisplayRectangle(name, drugs.Count, false));
                    Click(ok, ok.ClientRectangle);
                    // "\x1b" is Escape (key 27); removing the empty new row leaves six drugs, the
                    // four bound ones plus the two typed.
                    Type(form, "\x1b");
                    rowsAfterEscape = drugs.Count;
                    Click(ok, ok.ClientRectangle);
                    okAfterEscape = clicks;
                    // GroupCount counts grouping columns, so grouping by Code alone gives 1.
                    view.Columns["Code"].GroupIndex = 0;
                    groups = view.GroupCount;
                }
            });
            Assert.Equal("Amoxicillin", styled);
            Assert.True(editing);
            Assert.Equal("Amoxicillin", edited);
            Assert.False(editingAfterEnter);
            Assert.Equal("Ampicillin", posted);
            Assert.True(hasChanges);
            Assert.Equal(new[] { "Zestril", "Zocor" }, added);
            Assert.Equal(0, okWhileRefused);
            Assert.Equal("Name is required.", refusedError);
            Assert.Equal(string.Empty, mendedError);
            Assert.Equal(1, okMended);
            Assert.Equal(6, rowsAfterEscape);
            Assert.Equal(2, okAfterEscape);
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
                    // Reads the Name of each visible row in display order, so every call reflects
                    // the current filter and the inactive setting.
                    string[] Names() => Enumerable.Range(0, view.RowCount).Select(i => (string)view.GetRowCellValue(i, "Name")).ToArray();
                    shownByDefault = Names();
                    // Checking the box brings the inactive drug back in list order, between the
                    // other two.
                    dialog.ShowInactiveEdit.Checked = true;
                    shownWithInactive = Names();
                    // Like 'A%' keeps names starting with A, so after this filter row 1 is the
                    // inactive drug.
                    dialog.FilterControl.ApplyFilter("[Name] Like 'A%'");
                    shownFiltered = Names();
                    view.FocusedRowHandle = 1;
                    dialog.AcceptButton.PerformClick();
                    // Null if no entity was selected; the assert expects A02, the code of the
                    // focused row 1.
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
