/*
 * Drives BaseWindow and DetailForm through saving and closing, using small subclasses whose fields
 * stand in for a real form's validation, change tracking and storage. Each test runs inside
 * UiTest.Run, collects the boxes it returns and, where a close asks a question, passes the
 * DialogResult used as the answer; the asserts then count saves and boxes and check whether the
 * window stayed visible.
 */
using System.Windows.Forms;
using WinApp.Editors.Forms;
using Xunit;

namespace WinApp.Editors.Tests
{
    public class FormLifecycleTests
    {
        /// <summary>
        /// HasChanges ORs the local Changed flag with the base flag, and its setter writes both, so
        /// the test can mark the window dirty or clean.
        /// </summary>
        private class TestWindow : BaseWindow
        {
            public bool Valid = true;
            public int Saves;
            public bool Changed;

            /// <summary>
            /// ISave is protected; SaveNow lets the test run the whole save path, validation
            /// included, and read its OperationResult.
            /// </summary>
            public OperationResult SaveNow() => ISave();

            public override bool HasChanges
            {
                get { return Changed || base.HasChanges; }
                set { Changed = value; base.HasChanges = value; }
            }

            protected override bool DoValidation(out string errorText)
            {
                // An empty error text goes with success; the fixed text is what a failed
                // validation hands to the base window.
                errorText = Valid ? string.Empty : "The name is required.";
                return Valid;
            }

            protected override OperationResult DoSave(object data = null)
            {
                Saves++;
                return OperationResult.Success;
            }
        }

        [Fact]
        public void FailedValidationStopsTheSaveAndWarns()
        {
            TestWindow window = null;
            OperationResult result = OperationResult.NoAction;
            var boxes = UiTest.Run(() =>
            {
                window = new TestWindow { Valid = false };
                result = window.SaveNow();
                window.Dispose();
            });
            // Validation fails, so ISave returns Fail, DoSave never runs and exactly one box
            // appears.
            Assert.Equal(OperationResult.Fail, result);
            Assert.Equal(0, window.Saves);
            Assert.Single(boxes);
        }

        /// <summary>
        /// Cancel keeps the window open and unsaved, No closes it unsaved, and Yes closes it after
        /// one save; each case shows a single box.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.Cancel, true, 0)]
        [InlineData(DialogResult.No, false, 0)]
        [InlineData(DialogResult.Yes, false, 1)]
        public void ClosingWithChangesAsksFirst(DialogResult answer, bool staysOpen, int saves)
        {
            TestWindow window = null;
            bool visibleAfterClose = false;
            var boxes = UiTest.Run(() =>
            {
                window = new TestWindow();
                window.Show();
                UiTest.Pump();
                window.HasChanges = true;
                window.Close();
                UiTest.Pump();
                visibleAfterClose = window.Visible && !window.IsDisposed;
                // If the first Close left the window alive, HasChanges is cleared so a second
                // Close ends it without asking again.
                if (!window.IsDisposed)
                {
                    window.HasChanges = false;
                    window.Close();
                }
            }, answer);
            Assert.Single(boxes);
            Assert.Equal(staysOpen, visibleAfterClose);
            Assert.Equal(saves, window.Saves);
        }

        /// <summary>
        /// DoSave always reports Fail, so the test can check that closing after a failed save still
        /// asks.
        /// </summary>
        private class FailingSaveWindow : BaseWindow
        {
            public OperationResult SaveNow() => ISave();

            protected override OperationResult DoSave(object data = null) => OperationResult.Fail;
        }

        [Fact]
        public void ClosingAfterAFailedSaveStillAsks()
        {
            FailingSaveWindow window = null;
            OperationResult result = OperationResult.NoAction;
            bool openAfterClose = false;
            var boxes = UiTest.Run(() =>
            {
                window = new FailingSaveWindow();
                window.Show();
                UiTest.Pump();
                window.HasChanges = true;
                result = window.SaveNow();
                window.Close();
                UiTest.Pump();
                openAfterClose = window.Visible && !window.IsDisposed;
                if (!window.IsDisposed)
                {
                    window.HasChanges = false;
                    window.Close();
                }
            }, DialogResult.Cancel);
            Assert.Equal(OperationResult.Fail, result);
            Assert.Single(boxes);
            Assert.True(openAfterClose);
        }

        /// <summary>
        /// FormName and EntityName feed the caption, the deleted and unique-index checks are
        /// answered so the save proceeds, and DoSaveEntity counts each save and sets _id to 12.
        /// </summary>
        private class CustomerDetailForm : DetailForm
        {
            public int Saves;
            public string Caption => Text;

            protected override string EntityName => "Smith";
            protected override string FormName => "Customer";
            protected override bool DoCheckEntityDeleted() => true;
            protected override bool DoCheckUniqueIndexExisted() => false;

            protected override OperationResult DoSaveEntity(object data = null)
            {
                Saves++;
                _id = 12;
                return OperationResult.Success;
            }
        }

        [Fact]
        public void DetailFormApplySavesAndStaysOpenOkSavesAndCloses()
        {
            CustomerDetailForm form = null;
            string captionAfterApply = null;
            bool openAfterApply = false, closedAfterOk = false;
            var boxes = UiTest.Run(() =>
            {
                form = new CustomerDetailForm();
                form.Show();
                UiTest.Pump();
                form.OKCancelPanel.ApplyButton.PerformClick();
                UiTest.Pump();
                captionAfterApply = form.Caption;
                openAfterApply = form.Visible;
                form.OKCancelPanel.OkButton.PerformClick();
                UiTest.Pump();
                closedAfterOk = form.IsDisposed || !form.Visible;
            });
            Assert.Empty(boxes);
            // Apply and OK each save once, giving two saves and no boxes.
            Assert.Equal(2, form.Saves);
            Assert.True(openAfterApply);
            // After Apply the caption reads FormName, a colon and the id 12 set by DoSaveEntity,
            // then EntityName in brackets.
            Assert.Equal("Customer :12 [Smith]", captionAfterApply);
            Assert.True(closedAfterOk);
        }
    }
}
