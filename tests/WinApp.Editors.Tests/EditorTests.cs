using WinApp.Editors.Controls;
using Xunit;

namespace WinApp.Editors.Tests
{
    public class EditorTests
    {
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
    }
}
