/*
 * Checks that the file page enables its clipboard, history and save buttons from the state of a
 * document or workspace, and that its save buttons write the active document to disk. Each test
 * builds a fresh FilePage, presets the buttons to the opposite of the expected state where it can,
 * calls one update method or clicks one button, and reads back the result. The save test puts the
 * workspace in a shown form so that a close can be seen through FormClosed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Xunit;

namespace PaintDotNet.Menus.Tests
{
    public class FilePageTests
    {
        /// <summary>
        /// Every document is a 4 by 3 bitmap, and the save test checks that the written file keeps
        /// that size.
        /// </summary>
        private static DocumentWorkspace NewDocument(string path)
        {
            return new DocumentWorkspace(new Bitmap(4, 3), path);
        }

        /// <summary>
        /// Searches the links of every group on the page by name; First throws when no link
        /// matches, so a renamed button fails here rather than in an assert.
        /// </summary>
        private static BarItem Button(FilePage page, string name)
        {
            return page.Groups.SelectMany(g => g.ItemLinks).First(i => i.Name == name);
        }

        [Theory]
        [InlineData(false, false, false)]
        [InlineData(true, false, false)]
        [InlineData(true, true, true)]
        public void SelectionButtonsFollowTheSelection(bool hasWorkspace, bool hasSelection, bool enabled)
        {
            var page = new FilePage();
            DocumentWorkspace doc = hasWorkspace ? NewDocument("unused.png") : null;
            // Only reached with a workspace: no row pairs a selection with a null document, which
            // would throw on doc.
            if (hasSelection)
            {
                doc.Selection.Bounds = new Rectangle(0, 0, 2, 2);
            }
            // Presetting Cut and Copy to the opposite of the expected state means the asserts pass
            // only if the update call really sets them.
            page.SetButtonEnabled(CommonAction.Cut, !enabled);
            page.SetButtonEnabled(CommonAction.Copy, !enabled);

            page.UpdateSelectionClipboardButtons(doc);

            Assert.Equal(enabled, page.ClipboardGroup.FindButton(CommonAction.Cut).Enabled);
            Assert.Equal(enabled, page.ClipboardGroup.FindButton(CommonAction.Copy).Enabled);
            // Paste is expected enabled in all three rows, even with no workspace.
            Assert.True(page.ClipboardGroup.FindButton(CommonAction.Paste).Enabled);
        }

        /// <summary>
        /// The rows expect Undo to stay disabled with one undo entry and to enable with two, while
        /// Redo enables with a single redo entry.
        /// </summary>
        [Theory]
        [InlineData(-1, 0, false, false)]
        [InlineData(0, 0, false, false)]
        [InlineData(1, 0, false, false)]
        [InlineData(2, 0, true, false)]
        [InlineData(1, 1, false, true)]
        public void UndoAndRedoFollowTheHistory(int undoEntries, int redoEntries, bool undo, bool redo)
        {
            var page = new FilePage();
            // A negative count stands for no document; both loops then run zero times, so doc is
            // never touched.
            DocumentWorkspace doc = undoEntries < 0 ? null : NewDocument("unused.png");
            for (int i = 0; i < undoEntries; i++)
            {
                doc.History.UndoStack.Add(new HistoryMemento("step " + i));
            }
            for (int i = 0; i < redoEntries; i++)
            {
                doc.History.RedoStack.Add(new HistoryMemento("redo " + i));
            }
            page.SetButtonEnabled(CommonAction.Undo, !undo);
            page.SetButtonEnabled(CommonAction.Redo, !redo);

            page.UpdateHistoryButtons(doc);

            Assert.Equal(undo, page.ClipboardGroup.FindButton(CommonAction.Undo).Enabled);
            Assert.Equal(redo, page.ClipboardGroup.FindButton(CommonAction.Redo).Enabled);
        }

        [Fact]
        public void SaveIsEnabledOnlyWhileADocumentIsActive()
        {
            // The workspace starts with no active document, so Save must be disabled before one is
            // set.
            var page = new FilePage { AppWorkspace = new AppWorkspace() };
            page.UpdateItemState();
            Assert.False(Button(page, "Save").Enabled);

            page.AppWorkspace.ActiveDocumentWorkspace = NewDocument("unused.png");
            page.UpdateItemState();
            Assert.True(Button(page, "Save").Enabled);
        }

        [Theory]
        [InlineData("Save", true, false)]
        [InlineData("SaveAndClose", true, true)]
        [InlineData("SaveAndClose", false, false)]
        public void SaveButtonsSaveTheActiveDocument(string button, bool hasDocument, bool closes)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            var workspace = new AppWorkspace { ActiveDocumentWorkspace = hasDocument ? NewDocument(path) : null };
            var page = new FilePage { AppWorkspace = workspace };
            bool closed = false;
            using (var form = new Form())
            {
                // The workspace sits in a shown form so that a close caused by SaveAndClose raises
                // FormClosed and sets closed.
                form.Controls.Add(workspace);
                form.FormClosed += (s, e) => closed = true;
                form.Show();
                try
                {
                    Button(page, button).PerformClick();

                    // With no document nothing is written, and the last row expects no close
                    // either.
                    Assert.Equal(hasDocument, File.Exists(path));
                    Assert.Equal(closes, closed);
                    if (hasDocument)
                    {
                        using (var saved = new Bitmap(path))
                        {
                            Assert.Equal(new Size(4, 3), saved.Size);
                        }
                    }
                }
                finally
                {
                    // Runs even when an assert fails; File.Delete does not throw when the file was
                    // never written.
                    File.Delete(path);
                }
            }
        }
    }
}
