/*
 * Checks DXHelper's HTML and RTF text helpers, the HTML that SlimRichTextBox gives for its RTF,
 * and DXHelper's PDF merge. The control test runs inside UiTest.Run. The merge test builds its
 * input files with iTextSharp in a fresh temp folder.
 */
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil;
using Xunit;

namespace WinApp.Editors.Tests
{
    public class RichTextTests
    {
        /// <summary>
        /// Paragraph breaks become &lt;BR&gt; or CRLF depending on newLineToBr, and whitespace-only
        /// input gives null rather than an empty string.
        /// </summary>
        [Theory]
        [InlineData("<p>Blood pressure &amp; <b>pulse</b></p><p>normal</p>", true, "Blood pressure & pulse<BR>normal")]
        [InlineData("<p>Blood pressure &amp; <b>pulse</b></p><p>normal</p>", false, "Blood pressure & pulse\r\nnormal")]
        [InlineData("  ", true, null)]
        public void ClearHtmlLeavesPlainText(string html, bool newLineToBr, string expected)
        {
            Assert.Equal(expected, DXHelper.ClearHtml(html, newLineToBr));
        }

        /// <summary>
        /// Font tables and bare \par marks count as empty, but a \pict group counts as content.
        /// </summary>
        [Theory]
        [InlineData(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs20 \par \par }", true)]
        [InlineData(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs20 Allergies: none\par}", false)]
        [InlineData(@"{\rtf1\ansi {\pict\pngblip 89504e47}\par}", false)]
        public void IsEmptyRtfIgnoresFormattingButNotImages(string rtf, bool empty)
        {
            Assert.Equal(empty, DXHelper.IsEmptyRtf(rtf));
        }

        [Fact]
        public void SlimRichTextBoxGivesItsRtfAsHtml()
        {
            string html = null;
            // The control is built on UiTest.Run's STA thread, so html comes back through the
            // captured local and is checked only after that thread is joined.
            UiTest.Run(() =>
            {
                using (var box = new SlimRichTextBox())
                {
                    box.Rtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs20 Plan: \b rest\b0  and fluids\par}";
                    html = box.HtmlText;
                }
            });
            Assert.Contains("Plan: <b>rest</b> and fluids", html);
        }

        // Two notes merged into one PDF, the second of them not a readable PDF: the merge fails, and no one-note PDF is given as its result.
        [Fact]
        public void CombineMultiplePDFsFailsWhenAnInputIsNotAReadablePdf()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pdfmerge-" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string note = System.IO.Path.Combine(dir, "note.pdf"), broken = System.IO.Path.Combine(dir, "broken.pdf");
            using (var stream = new System.IO.FileStream(note, System.IO.FileMode.Create))
            {
                var doc = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, stream);
                doc.Open();
                doc.Add(new iTextSharp.text.Paragraph("Visit note"));
                doc.Close();
            }
            // A text file with a .pdf name, so only its content is unreadable.
            System.IO.File.WriteAllText(broken, "Visit note, saved as text");

            // The merge returns base64 text; decoding it and reading it back shows that one input
            // gives a one-page PDF.
            Assert.Equal(1, new iTextSharp.text.pdf.PdfReader(System.Convert.FromBase64String(DXHelper.CombineMultiplePDFs(dir, new[] { note }))).NumberOfPages);
            Assert.ThrowsAny<System.IO.IOException>(() => DXHelper.CombineMultiplePDFs(dir, new[] { note, broken }));
        }
    }
}
