// Settings → HL7 Connection in the client, logged in as Admin on a practice of the SQL Server stand-in: the connection screen
// refuses an empty name, saves a connection with a segment and the mapping its Sequence Mapping cell opens (sequence and internal field picked
// in the dialog's trees, a parent sequence refused; a cross reference typed in its CrossReferenceDialog, a second removed there), and a segment group with a segment under it, shows
// each one's type in the Segment Type column and the segment nested under its group, and shows them again when reopened; reopened,
// PID's mapping removed in its Sequence Mapping dialog and the segment OBR deleted (clicked, Delete, Yes), OBR stays out of the list when a
// segment is added, and OK takes OBR, the mapping and its cross reference out of the database.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Columns;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.HL7Connector.Forms;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.Tests
{
    [Collection("Practice login")]
    public class HL7ConnectionFormTests
    {
        static string Database(string name) => DbConnectionExt.BuildConnectionString(Server, name, "sa", "stand-in");

        static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        static void Ok(Form dialog) => dialog.Controls.Find("btnOK", true).OfType<SimpleButton>().First().PerformClick();

        // A left click (twice: a double-click) at the point of the tree: the pointer there, the button messages to the tree.
        static void Click(Control tree, Point cell, bool twice = false)
        {
            Cursor.Position = tree.PointToScreen(cell);
            foreach (int message in twice ? new[] { 0x201, 0x202, 0x203, 0x202 } : new[] { 0x201, 0x202 })
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { Message.Create(tree.Handle, message, (IntPtr)1, (IntPtr)(cell.Y << 16 | cell.X)) });
        }

        // The grid cell's editor, opened by a click on the cell (on the new-item row it opens once the row is added).
        static BaseEdit Edit(Control grid, string caption, int row)
        {
            var cells = (DataGridView)grid;
            var cell = cells.GetCellDisplayRectangle(cells.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == caption).Index, row, false);
            Click(grid, new Point(cell.X + 5, cell.Y + 5));
            Application.DoEvents();
            return ((DevExpress.XtraGrid.Views.Base.ColumnView)((DevExpress.XtraGrid.GridControl)grid).MainView).ActiveEditor;
        }

        // The nodes double-clicked one after another in the tree of the cell's popup, opened by the cell editor's drop button.
        static void Pick(Control grid, string caption, int row, params string[] nodes)
        {
            var edit = (PopupContainerEdit)Edit(grid, caption, row);
            Click(edit.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).First(), new Point(5, 5));
            var popup = edit.Properties.PopupControl;
            var tree = popup.Controls.OfType<InternalFieldTreeList>().FirstOrDefault() ?? (TreeView)Field<DevExpress.XtraTreeList.TreeList>(((HL7SequencePopupContainerControl)popup).TreeList, "treeList");
            foreach (var text in nodes)
            {
                var node = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == text);
                node.EnsureVisible(); // scrolled to, as by the wheel
                Click(tree, new Point(node.Bounds.X + 3, node.Bounds.Y + 3), twice: true);
            }
        }

        // The Segment Type cell of each row as the tree draws it.
        static string Types(InternalSegmentControl segments) => string.Join(",", Field<InternalSegmentTreeList>(segments, "treeListSegment").Nodes.Cast<TreeNode>().Select(n => typeof(DevExpress.XtraTreeList.TreeList)
            .GetMethod("GetDisplayText", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<InternalSegmentTreeList>(segments, "treeListSegment"), new object[] { n, Field<TreeListColumn>(segments, "colSegmentType") })))
            // The node the segment OBR is nested under.
            + ">" + (Field<InternalSegmentTreeList>(segments, "treeListSegment").Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).SingleOrDefault(n => ((HL7ConnectionSegment)n.Tag).Code == "OBR")?.Parent?.Tag as HL7ConnectionSegment)?.Code;

        [Fact]
        public void HL7ConnectionMenu_SavesAConnectionWithASegmentAndItsMappingAndRefusesAnEmptyName()
        {
            Create("FormPracticeList", "PracticeList.sql");
            Create("FormClinic", "Membership.sql", "Practice.sql", "NetSqlAzMan.sql", "Seed.sql");
            PracticeDBInfoMgr.AddPractice(Database("FormPracticeList"), "Form Clinic", Database("FormClinic"));
            PracticeDBHelper.PracticeDBConnectionPath = Path.GetTempFileName();
            File.WriteAllText(PracticeDBHelper.PracticeDBConnectionPath, Database("FormPracticeList"));
            ConfigureMembership(Database("FormPracticeList"));

            Run("FormClinic", "INSERT INTO dbo.HL7SystemField (SegmentCode, Sequence, Description, DataType) VALUES ('PID', 3, 'Patient Identifier List', 'CX'), ('PID', 5, 'Patient Name', 'XPN'); " +
                "INSERT INTO dbo.HL7SystemDataType (DataType, Sequence, Description) VALUES ('XPN', 1, 'Family Name'), ('XPN', 2, 'Given Name')");
            string shown = string.Empty, reopened = null, types = null, rebound = null;
            int step = 0;
            var handled = new System.Collections.Generic.HashSet<Form>(); // a dialog's clicks run once, not again in the ticks of the dialogs they open
            ClientTests.OnUiThread(() =>
            {
                using (var form = new MainForm())
                {
                    Program.Initialize(form);
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) => Tick();
                    void Tick()
                    {
                        // The client's messages (a refused name) are read and closed.
                        foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        {
                            var text = string.Join(string.Empty, box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box)));
                            shown += text + "|";
                            // The delete is confirmed with Yes.
                            if (text == WinApp.Resources.StringResources.DO_YOU_WANT_TO_DELETE_THE_INFO) box.DialogResult = DialogResult.Yes;
                            else box.Close();
                        }
                        var login = Application.OpenForms.OfType<LoginDialog>().FirstOrDefault();
                        if (login != null)
                        {
                            var boxes = login.Controls.OfType<TextEdit>().Where(c => !(c is LookUpEdit)).ToList();
                            boxes[0].Text = "Admin";
                            boxes[1].Text = "!123abc";
                            login.Controls.OfType<SimpleButton>().First(b => b.Text == "OK").PerformClick();
                            return;
                        }
                        var segmentDialog = Application.OpenForms.OfType<SegmentDetailDialog>().FirstOrDefault();
                        if (segmentDialog != null)
                        {
                            // The segment added after the group ORDER goes under it.
                            var parent = Field<ComboBox>(segmentDialog, "_cboParent");
                            Field<TextBox>(segmentDialog, "_txtCode").Text = segmentDialog.Text == "Segment Group" ? "ORDER" : parent.Items.Count < 2 ? "PID" : step == 3 ? "OBX" : "OBR";
                            parent.SelectedIndex = parent.Items.Count - 1;
                            Ok(segmentDialog);
                            return;
                        }
                        var crossReferences = Application.OpenForms.OfType<CrossReferenceDialog>().FirstOrDefault();
                        if (crossReferences != null && handled.Add(crossReferences))
                        {
                            // Two cross references typed on the grid's new-item row, the second then removed by the navigator's -.
                            var grid = Field<WinApp.Editors.Controls.BaseGrid>(crossReferences, "grdMain");
                            foreach (var (row, caption, value) in new[] { (0, "Internal", "Rivera-Lopez"), (0, "External", "RIVERA"), (1, "Internal", "Doe"), (1, "External", "DOE") })
                                Edit(grid, caption, row).EditValue = value;
                            Click(crossReferences.Controls.Find("Remove", true).Single(), new Point(5, 5));
                            Ok(crossReferences);
                            return;
                        }
                        var mappings = Application.OpenForms.OfType<SegmentSequenceMappingDialog>().FirstOrDefault();
                        if (mappings != null && handled.Add(mappings))
                        {
                            if (step == 3)
                            {
                                Click(mappings.Controls.Find("Remove", true).Single(), new Point(5, 5)); // the navigator's -, on the focused (only) row
                                Ok(mappings);
                                return;
                            }
                            // Outside the tick (the boxes and dialogs this opens need the timer again): PID-5 (a parent) is refused, then opened;
                            // its 5-1 is picked, and Last Name under Demographic; then the mapping's cross references.
                            mappings.BeginInvoke((Action)(() =>
                            {
                                var grid = Field<WinApp.Editors.Controls.BaseGrid>(mappings, "grdMain");
                                Pick(grid, "Sequence", 0, "PID-5", "PID-5-1");
                                Pick(grid, "Internal Field", 0, "Demographic", "Last Name");
                                Click(mappings.Controls.OfType<SimpleButton>().Single(b => b.Text == "Cross References..."), new Point(5, 5));
                                Ok(mappings);
                            }));
                            return;
                        }
                        var detail = Application.OpenForms.OfType<HL7ConnectionDetailForm>().FirstOrDefault();
                        if (detail == null || !detail.Visible || step % 2 == 1) return;
                        if (step == 2)
                        {
                            // The saved connection shown again.
                            var segment = Field<HL7Connection>(Field<InternalSegmentControl>(detail, "_segments"), "_entity").Segments.Single(x => x.Code == "PID");
                            var mapping = segment.SequenceMappings.Single();
                            reopened = Field<TextBox>(detail, "_txtName").Text + "|" + segment.Code + "|" + mapping.Sequence + "|" + mapping.InternalFieldID + "|" + string.Join(",", mapping.CrossReferences.Select(x => x.ExternalValue + ">" + x.InternalValue)) + "|" + Types(Field<InternalSegmentControl>(detail, "_segments"));
                            step = 3;
                            detail.BeginInvoke((Action)(() => Delete(detail)));
                            return;
                        }
                        step = 1;
                        // Outside the tick: the dialogs this opens need the timer again.
                        detail.BeginInvoke((Action)(() => Fill(detail)));
                    }
                    void Fill(HL7ConnectionDetailForm detail)
                    {
                        Ok(detail);
                        Field<TextBox>(detail, "_txtName").Text = "Front desk";
                        Field<MessageTypeLookUpEdit>(detail, "_lkpMessageType").EditValue = MessageTypeLookUpEdit.GetID("ADT_A04");
                        Field<TextBox>(detail, "_txtVersion").Text = "2.5";
                        foreach (var folder in new[] { "_txtIncoming", "_txtArchive", "_txtError" })
                            Field<TextBox>(detail, folder).Text = Path.GetTempPath();
                        var segments = Field<InternalSegmentControl>(detail, "_segments");
                        Field<SimpleButton>(segments, "btnAddSegment").PerformClick();
                        // The segment's mapping, in the dialog a left click on its Sequence Mapping cell opens (the pointer
                        // on the cell, the button messages to the tree).
                        var tree = Field<InternalSegmentTreeList>(segments, "treeListSegment");
                        var column = Field<TreeListColumn>(segments, "colSequenceMapping");
                        Click(tree, new Point(tree.Columns.Where(c => c.Visible && c.VisibleIndex < column.VisibleIndex).Sum(c => c.Width) + 10, tree.Nodes[0].Bounds.Y + 5));
                        Field<SimpleButton>(segments, "btnAddSegmentGroup").PerformClick();
                        Field<SimpleButton>(segments, "btnAddSegment").PerformClick();
                        types = Types(segments);
                        Ok(detail);
                    }
                    void Delete(HL7ConnectionDetailForm detail)
                    {
                        // PID's Sequence Mapping cell clicked (its mapping is removed there); OBR (under ORDER) clicked, Delete, Yes; then OBX
                        // added under ORDER, which binds the list again.
                        var segments = Field<InternalSegmentControl>(detail, "_segments");
                        var tree = Field<InternalSegmentTreeList>(segments, "treeListSegment");
                        var column = Field<TreeListColumn>(segments, "colSequenceMapping");
                        Click(tree, new Point(tree.Columns.Where(c => c.Visible && c.VisibleIndex < column.VisibleIndex).Sum(c => c.Width) + 10, tree.Nodes[0].Bounds.Y + 5));
                        var obr = tree.Nodes[1].Nodes[0];
                        Click(tree, new Point(obr.Bounds.X + 5, obr.Bounds.Y + 5));
                        Field<SimpleButton>(segments, "btnDeleteSegment").PerformClick();
                        Field<SimpleButton>(segments, "btnAddSegment").PerformClick();
                        rebound = string.Join(",", tree.Nodes.Cast<TreeNode>().Select(n => ((HL7ConnectionSegment)n.Tag).Code));
                        Ok(detail);
                        // A refused save leaves the form open.
                        if (detail.Visible) detail.Close();
                    }
                    timer.Start();
                    form.Show();
                    Application.DoEvents();
                    form.GetItem("HL7 Connection...").PerformClick();
                    // Reopened on the context that reads it, so its OK saves the changes.
                    var dc = new DataContextWrapper(false);
                    step = 2;
                    using (var again = new HL7ConnectionDetailForm(dc, dc.HL7Connections.Single()))
                        again.ShowDialog(form);
                    form.Close();
                }
            });
            var saved = new DataContextWrapper(false);
            Assert.Equal("Please enter the name.|The sequence has children, it can't be selected.|" + WinApp.Resources.StringResources.DO_YOU_WANT_TO_DELETE_THE_INFO + "|", shown);
            Assert.Equal("Segment,SegmentGroup>ORDER", types);
            Assert.Equal("Front desk|PID|5-1|" + PatientFieldID.LastName.ID + "|RIVERA>Rivera-Lopez|Segment,SegmentGroup>ORDER", reopened);
            Assert.Equal("PID,ORDER", rebound);
            Assert.Equal("OBX,ORDER,PID", string.Join(",", saved.GetEntities<HL7ConnectionSegment>().Select(x => x.Code).ToList().OrderBy(x => x)));
            Assert.Empty(saved.GetEntities<HL7SegmentSequenceMapping>().ToList());
            Assert.Empty(saved.GetEntities<HL7SequenceMappingCrossReference>().ToList());
        }
    }
}
