/*
 * Exercises editor controls one at a time inside UiTest.Run: the validation of NPI, SSN and email
 * text, a button edit that loses its entity when its code is erased and focus leaves, a look-up
 * that keeps its value on Delete, and the folder editor's shared-folder check. The Delete key is
 * delivered straight to the inner box's WndProc through reflection, so it reaches the control
 * without a real keyboard.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Objects;
using Xunit;

namespace WinApp.Editors.Tests
{
    public class EditorTests
    {
        /// <summary>
        /// Ten digits pass, while nine digits or letters within ten characters fail, so DoValidate
        /// checks both the length and the kind of character.
        /// </summary>
        [Theory]
        [InlineData("1234567890", true)]
        [InlineData("123456789", false)]
        [InlineData("12345abcde", false)]
        public void NpiEditorAcceptsOnlyTenDigits(string text, bool valid)
        {
            bool result = false;
            UiTest.Run(() =>
            {
                using (var edit = new NPITextEdit())
                {
                    edit.Text = text;
                    result = edit.DoValidate();
                }
            });
            Assert.Equal(valid, result);
        }

        /// <summary>
        /// Only the dashed 3-2-4 grouping passes; the same digits without dashes or grouped 2-3-4
        /// fail, and the type of Properties shows the editor carries its own repository item.
        /// </summary>
        [Theory]
        [InlineData("123-45-6789", true)]
        [InlineData("123456789", false)]
        [InlineData("12-345-6789", false)]
        public void SsnEditorUsesItsRegisteredMask(string text, bool valid)
        {
            bool result = false;
            object properties = null;
            UiTest.Run(() =>
            {
                using (var edit = new SSNTextEdit())
                {
                    properties = edit.Properties;
                    edit.Text = text;
                    result = edit.DoValidate();
                }
            });
            Assert.IsType<RepositoryItemSSNTextEdit>(properties);
            Assert.Equal(valid, result);
        }

        /// <summary>
        /// A domain without a dot or a space in the local part makes the address fail.
        /// </summary>
        [Theory]
        [InlineData("jane.doe@clinic.org", true)]
        [InlineData("jane.doe@clinic", false)]
        [InlineData("jane doe@clinic.org", false)]
        public void EmailEditorRejectsMalformedAddresses(string text, bool valid)
        {
            bool result = false;
            UiTest.Run(() =>
            {
                using (var edit = new EmailTextEdit())
                {
                    edit.Text = text;
                    result = edit.DoValidate();
                }
            });
            Assert.Equal(valid, result);
        }

        /// <summary>
        /// Finds no entity for any code, so the editor holds only what SetValues gives it.
        /// </summary>
        private class DrugButtonEdit : BaseButtonEdit
        {
            protected override INameCodeEntity DoGetEntity(string code) => null;
        }

        /// <summary>
        /// Supplies two fixed routes, IDs 1 and 2, and a caption, which is all the base look-up
        /// needs to run without data access.
        /// </summary>
        private class RouteLookUpEdit : BaseNotNullLookUpEdit
        {
            protected override List<IDName> DataSource => new List<IDName> { new IDName { ID = 1, Name = "Oral" }, new IDName { ID = 2, Name = "Topical" } };
            protected override string Caption => "Route";
        }

        /// <summary>
        /// Control.WndProc is protected, so it is fetched once by reflection and used to deliver
        /// window messages directly.
        /// </summary>
        private static readonly System.Reflection.MethodInfo WndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

        // The key as the focused box inside the editor receives it.
        private static void PressKey(Control editor, Keys key)
        {
            // The first TextBox or ComboBox child is taken as the focused box; First throws if the
            // editor has neither.
            var box = editor.Controls.Cast<Control>().First(c => c is TextBox || c is ComboBox);
            WndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x100, (System.IntPtr)(int)key, System.IntPtr.Zero) }); // WM_KEYDOWN
            UiTest.Pump(2);
        }

        [Fact]
        public void ErasingAPickedCodeAndLeavingClearsTheEntity()
        {
            // The start values differ from the expected nulls, so passing asserts prove the editor
            // changed both.
            int? entityID = -1;
            object selected = "none";
            UiTest.Run(() =>
            {
                using (var form = new Form())
                {
                    var edit = new DrugButtonEdit { Dock = DockStyle.Top };
                    var next = new TextBox { Dock = DockStyle.Bottom };
                    form.Controls.Add(edit);
                    form.Controls.Add(next);
                    edit.SetValues(new IDNameCodeEntity(7, "Aspirin", "A01"));
                    edit.EntitySelected += (s, e) => selected = e;
                    form.Show();
                    UiTest.Pump();
                    edit.Focus();
                    UiTest.Pump();
                    // The box's text emptied, as the user's Backspace keys leave it.
                    edit.Controls.OfType<TextBox>().First().Text = string.Empty;
                    // Moving focus to the other box is what makes the editor leave and act on its
                    // emptied text.
                    next.Focus();
                    UiTest.Pump();
                    entityID = edit.NullableEntityID;
                }
            });
            Assert.Null(entityID);
            Assert.Null(selected);
        }

        [Fact]
        public void DeleteKeepsTheValueOfALookUpThatAllowsNoNull()
        {
            object value = null;
            UiTest.Run(() =>
            {
                using (var form = new Form())
                {
                    var edit = new RouteLookUpEdit { Dock = DockStyle.Top };
                    form.Controls.Add(edit);
                    form.Show();
                    UiTest.Pump();
                    // The value 2 is set before Delete is pressed, and the assert expects it
                    // unchanged afterwards.
                    edit.EditValue = 2;
                    edit.Focus();
                    PressKey(edit, Keys.Delete);
                    value = edit.EditValue;
                }
            });
            Assert.Equal(2, value);
        }

        [Fact]
        public void AFolderNameWithoutADriveIsNotASharedServerFolder()
        {
            bool shared = true;
            UiTest.Run(() =>
            {
                using (var edit = new FolderBrowseButtonEdit())
                {
                    // A bare name with no drive or server part, for which IsSharedServerFolder
                    // must return false.
                    edit.EditValue = "Media";
                    shared = edit.IsSharedServerFolder();
                }
            });
            Assert.False(shared);
        }
    }
}
