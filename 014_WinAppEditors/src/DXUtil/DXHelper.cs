/*
 * Collects static helpers for a DevExpress WinForms client: process-wide DevExpress setup, small
 * grid and editor utilities, HTML/RTF to plain-text conversion, and PDF assembly. The text helpers
 * share one lazily created RichEditDocumentServer, and each call overwrites its content, so every
 * use goes through a single lock. PDF export splits its inputs by extension. Non-PDF files are
 * rendered together into one temporary PDF by a RichEditControl, PDF files are merged with
 * iTextSharp's PdfCopy, and an optional cover sheet is prepended. FinalOperation then either
 * previews the result or returns it as base64, and afterwards deletes the final file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.DataHelpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using WinApp.Editors.Forms;
using DevExpress.XtraSplashScreen;
using ExtendedRichTextBox;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.IO;
using DevExpress.Docs.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using iTextSharp.tool.xml;
using WinApp.UICommon;

namespace WinApp.Editors.DXUtil {
    public static class DXHelper {
        private const string PdfExtension = ".pdf";

        /// <summary>
        /// Sets static, process-wide DevExpress options, so they apply to controls and reports
        /// created after the call. Among them, report scripts are denied and deserialization is
        /// restricted to safe mode.
        /// </summary>
        public static void InitilizateDevexpress(bool setSkin = true) {
            DevExpress.XtraReports.Configuration.Settings.Default.UserDesignerOptions.ConvertBindingsToExpressions = DevExpress.XtraReports.UI.PromptBoolean.False;
            DevExpress.Utils.AppearanceObject.DefaultFont = new System.Drawing.Font("Tahoma", 8.25f);
            DevExpress.XtraScheduler.SchedulerCompatibility.Base64XmlObjectSerialization = false;
            DevExpress.Utils.DeserializationSettings.EnableSafeDeserialization();
            DevExpress.XtraEditors.WindowsFormsSettings.AllowAutoFilterConditionChange = DevExpress.Utils.DefaultBoolean.False;
            DevExpress.XtraEditors.WindowsFormsSettings.DefaultSettingsCompatibilityMode = SettingsCompatibilityMode.v20_1;
            DevExpress.XtraEditors.WindowsFormsSettings.AllowDpiScale = false;
            DevExpress.XtraReports.Security.ScriptPermissionManager.GlobalInstance = new DevExpress.XtraReports.Security.ScriptPermissionManager(DevExpress.XtraReports.Security.ExecutionMode.Deny);

            // Skinning is optional; with setSkin false the forms keep the default look and only
            // the other settings apply.
            if (setSkin) {
                DevExpress.Skins.SkinManager.EnableFormSkins();
                DevExpress.UserSkins.BonusSkins.Register();
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Black");
            }

            DevExpress.XtraSplashScreen.SplashScreenManager.ActivateParentOnSplashFormClosing = true;
            DevExpress.XtraSplashScreen.SplashScreenManager.ActivateParentOnWaitFormClosing = true;
            ProgramDataHelper.CreateDirectoryUnderELRATIA("");
        }

        /// <summary>
        /// A null or empty array is a no-op, and null entries are skipped; each remaining control
        /// is passed to the SetChildrenReadOnly extension.
        /// </summary>
        public static void SetChildrenReadOnly(params Control[] parentControls) {
            if (parentControls == null || parentControls.Length == 0)
                return;
            foreach (Control c in parentControls) {
                if (c == null) {
                    continue;
                }

                c.SetChildrenReadOnly();
            }
        }

        public static void SetAllGridViewMultiSelect(Control parent, bool value) {
            // ToList takes the descendant grids before any view is changed. Every view of every
            // grid is switched to row selection, even when value is false.
            foreach (GridControl gridControl in parent.Descendants<GridControl>().ToList()) {
                foreach (GridView gridView in gridControl.Views) {
                    gridView.OptionsSelection.MultiSelect = value;
                    gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
                }
            }
        }

        /// <summary>
        /// Returns the index of the first item whose Value, as a string, IsSame as value, or -1
        /// when no item matches or the collection is empty.
        /// </summary>
        public static int FindCheckedListBoxItemValue(string value, CheckedListBoxItemCollection items) {
            for (int i = 0; i < items.Count; i++) {
                if (items[i].Value.ToString().IsSame(value))
                    return i;
            }

            return -1;
        }

        public static void ClearLookUpEditValue(LookUpEdit lkp, KeyEventArgs e) {
            // Only the Delete key clears the lookup; other keys leave the value as it is, and the
            // event is not marked handled.
            if (e.KeyCode == Keys.Delete) {
                lkp.EditValue = null;
            }
        }

        /// <summary>
        /// Lock that serializes every read and write of the shared ClearHtmlDocument server.
        /// </summary>
        private static readonly object _clearHtmlObject = new object();

        private static RichEditDocumentServer _clearHtmlDocument = null;
        /// <summary>
        /// Creates one server on first use and keeps it for later calls. The getter itself takes no
        /// lock, so callers must hold _clearHtmlObject, because each call replaces the server's
        /// whole content.
        /// </summary>
        private static RichEditDocumentServer ClearHtmlDocument {
            get {
                try {
                    if (_clearHtmlDocument == null) {
                        _clearHtmlDocument = new RichEditDocumentServer();
                    }
                } catch {
                    _clearHtmlDocument = new RichEditDocumentServer();
                }

                return _clearHtmlDocument;
            }
        }

        /// <summary>
        /// An RTF counts as empty only when its plain text is blank and its HTML form has no "img"
        /// text, so a document holding only an image is not empty.
        /// </summary>
        public static bool IsEmptyRtf(string rtf) {
            lock (_clearHtmlObject) {
                ClearHtmlDocument.RtfText = rtf;
                return string.IsNullOrWhiteSpace(ClearHtmlDocument.Text) && !ClearHtmlDocument.HtmlText.Contains("img");
            }
        }

        /// <summary>
        /// Blank input returns null rather than an empty string. The HTML is loaded and its plain
        /// text returned; when the text is "a\r\nb" and convertNewLineToBR is true, the result is
        /// "a&lt;BR&gt;b".
        /// </summary>
        public static string ClearHtml(string html, bool convertNewLineToBR) {
            if (html.IsBlank()) {
                return null;
            }

            lock (_clearHtmlObject) {
                ClearHtmlDocument.HtmlText = html;

                return convertNewLineToBR ? ClearHtmlDocument.Text.Replace("\r\n", "<BR>") : ClearHtmlDocument.Text;
            }
        }

        public static string ClearPatientNotesHtml(string html) {
            if (html.IsBlank()) {
                return null;
            }

            lock (_clearHtmlObject) {
                // Line breaks in the raw input are turned into <BR> before parsing, because HTML
                // parsing would otherwise fold them into spaces.
                ClearHtmlDocument.HtmlText = html?.Replace("\r\n", "<BR>");
                return ClearHtmlDocument.Text;
            }
        }

        public static string ClearHtml(string html) {
            return ClearHtml(html, true);
        }

        /// <summary>
        /// Uses a new server of its own rather than the shared one, so no lock is needed. The flag
        /// is true when the whole document range holds at least one image.
        /// </summary>
        public static Tuple<string, bool> ClearRtfText(string rtfText) {
            RichEditDocumentServer rtfEditorServer = new RichEditDocumentServer { RtfText = rtfText };
            return new Tuple<string, bool>(rtfEditorServer.Text, rtfEditorServer.Document.Images.Get(rtfEditorServer.Document.Range).Count > 0);
        }

        /// <summary>
        /// The HTML is reduced to text with &lt;BR&gt; line breaks first, so each &lt;BR&gt; counts
        /// as four characters. A length of 10 on a 25-character text returns its first 10
        /// characters, and blank text returns null.
        /// </summary>
        public static string GetShortDescription(string description, int length) {
            string shortDescription = ClearHtml(description);
            if (shortDescription.IsBlank()) {
                return null;
            }

            if (shortDescription.Length > length) {
                return shortDescription.Substring(0, length);
            }

            return shortDescription;
        }

        /// <summary>
        /// Converted non-PDF content always comes first in the output, ahead of every PDF input,
        /// whatever the order of fileNames. When no PDF is given, the converted file goes straight
        /// to FinalOperation. The result is an empty string when preview is true.
        /// </summary>
        public static string ExportToPDFString(string tempFolder, List<string> fileNames, string coverSheet, string coverSheetPdfPath, bool preview = false, Form form = null) {
            string pdfBase64 = string.Empty;

            string pdfFileName = string.Empty;
            // EndsWith ignores case, so a ".PDF" file is merged as a PDF rather than sent to
            // conversion.
            List<string> lifileWithOutPdf = fileNames.Where(p => !p.EndsWith(PdfExtension, StringComparison.OrdinalIgnoreCase)).ToList();
            if (lifileWithOutPdf.Count > 0) {
                pdfFileName = ExportFilesWithoutPdfExtension(lifileWithOutPdf, tempFolder);
            }

            List<string> fileNamesToCombine = fileNames.Where(p => p.EndsWith(PdfExtension, StringComparison.OrdinalIgnoreCase)).ToList();

            if (fileNamesToCombine.Count == 0) {
                pdfBase64 = FinalOperation(pdfFileName, preview, form, tempFolder, coverSheet, coverSheetPdfPath);
            } else {
                if (!string.IsNullOrEmpty(pdfFileName)) {
                    fileNamesToCombine.Insert(0, pdfFileName);
                }

                pdfBase64 = CombineMultiplePDFs(tempFolder, fileNamesToCombine.ToArray(), "", preview, form, coverSheet, coverSheetPdfPath);
            }

            return pdfBase64;
        }

        /// <summary>
        /// Builds a single document in a new RichEditControl. Edits go between BeginUpdateDocument
        /// and EndUpdateDocument on the same SubDocument, and a form feed before every file but the
        /// first starts a new page.
        /// </summary>
        private static string ExportFilesWithoutPdfExtension(List<string> liFileWithOutPDF, string tempFolder) {
            RichEditControl reControl = new RichEditControl();
            DocumentPosition dp = reControl.Document.CaretPosition;
            SubDocument sd = dp.BeginUpdateDocument();
            for (int i = 0; i < liFileWithOutPDF.Count; i++) {
                if (i != 0) {
                    string pageBreakString = new string('\f', 1);
                    sd.AppendText(pageBreakString);
                }
                string path = liFileWithOutPDF[i];
                string mime = MimeMappingHelper.GetMimeMapping(path);
                // The MIME checks run in order, so "text/html" reaches the html branch before the
                // text branch that would also match it. A file matching no branch adds nothing,
                // but the form feed before it is still written.
                if (mime.Contains("image")) {
                    System.Drawing.Image nativeImage = System.Drawing.Image.FromFile(path);
                    // The image is passed through ResizeImage with 700 before it is appended.
                    sd.Images.Append(nativeImage.ResizeImage(700));
                } else if (mime.Contains("html")) {
                    string htmlText = File.ReadAllText(path);
                    sd.AppendHtmlText(htmlText);
                } else if (mime.Contains("text") || mime.Contains("xml")) {
                    string txt = File.ReadAllText(path);
                    sd.AppendText(txt);
                } else if (mime.Contains("rtf")) {
                    // Renumbers the abstract numbering lists already in the document to 0, 1, 2,
                    // and so on, before the next RTF is appended.
                    AbstractNumberingListCollection nllistcollection = reControl.Document.AbstractNumberingLists;
                    if (nllistcollection != null) {
                        for (int j = 0; j < nllistcollection.Count; j++)
                            nllistcollection[j].Id = j;
                    }

                    string rtfText = File.ReadAllText(path);
                    sd.AppendRtfText(rtfText);
                }
            }

            dp.EndUpdateDocument(sd);

            // The combined content is written to a new temporary PDF in tempFolder, and the caller
            // receives that path.
            string pdfFile = FileHelper.GetTempFileName(tempFolder, PdfExtension);
            reControl.ExportToPdf(pdfFile);

            return pdfFile;
        }

        private static string FinalOperation(string pdfFileName, bool preview, Form form, string tempFolder, string coverSheet, string coverSheetPdfPath) {
            string pdfBase64 = string.Empty;

            // The cover sheet is added before preview or encoding, so both show it first. When a
            // cover is added, pdfFileName then names the combined file, and that file is the one
            // deleted below.
            pdfFileName = AddCoverSheet(pdfFileName, coverSheet, tempFolder, coverSheetPdfPath);

            // Preview shows a modal viewer owned by form and leaves pdfBase64 empty. The file is
            // deleted in either branch once it has been used.
            if (preview) {
                using (var frm = new SimplePdfViewerDialog(pdfFileName)) {
                    frm.ShowDialog(form);
                }
            } else {
                pdfBase64 = PDFToBase64(pdfFileName);
            }

            IOHelper.DeleteFile(pdfFileName);

            return pdfBase64;
        }

        private static string AddCoverSheet(string filePath, string coverSheet, string tempFolder, string coverSheetPdfPath) {
            // With neither cover input given, the file passes through unchanged. A ready cover PDF
            // path takes precedence over cover HTML, and the cover is always merged ahead of the
            // file.
            if (string.IsNullOrEmpty(coverSheet) && string.IsNullOrEmpty(coverSheetPdfPath)) {
                return filePath;
            }

            string coverSheetFilePath = "";
            if (string.IsNullOrEmpty(coverSheetPdfPath)) {
                coverSheetFilePath = GetCoverSheetStream(tempFolder, coverSheet);
            } else {
                coverSheetFilePath = coverSheetPdfPath;
            }

            List<string> fileList = new List<string> {
                coverSheetFilePath, filePath
            };

            return GetCombinePDFs(tempFolder, fileList.ToArray());
        }

        /// <summary>
        /// Renders the cover XHTML to PDF in memory with iTextSharp's XMLWorker, then writes the
        /// bytes to a new temporary file. ToArray runs after the document and writer are disposed,
        /// which a MemoryStream allows even when closed, so the bytes hold the finished PDF.
        /// </summary>
        private static string GetCoverSheetStream(string tempFolder, string coverSheet) {
            string pdfFile = FileHelper.GetTempFileName(tempFolder, PdfExtension);
            byte[] data;
            using (MemoryStream stream = new System.IO.MemoryStream()) {
                using (var document = new iTextSharp.text.Document()) {
                    using (var writer = PdfWriter.GetInstance(document, stream)) {
                        document.Open();
                        using (var sr = new StringReader(coverSheet)) {
                            XMLWorkerHelper.GetInstance().ParseXHtml(writer, document, sr);
                        }

                        document.Close();
                    }
                }

                data = stream.ToArray();
            }

            File.WriteAllBytes(pdfFile, data);
            return pdfFile;
        }

        /// <summary>
        /// A missing file gives an empty string rather than an exception.
        /// </summary>
        public static string PDFToBase64(string fileName) {
            if (!System.IO.File.Exists(fileName))
                return string.Empty;

            return Convert.ToBase64String(File.ReadAllBytes(fileName));
        }

        /// <summary>
        /// Merges the files in the given order, then applies the cover sheet and preview or base64
        /// steps. Without a cover, FinalOperation deletes the merged file, even when
        /// defaultOutputFile named it.
        /// </summary>
        public static string CombineMultiplePDFs(string tempFolder, string[] fileNames, string defaultOutputFile = "", bool preview = false, Form form = null, string coverSheet = "", string coverSheetPdfPath = "") {
            string resultFilePath = GetCombinePDFs(tempFolder, fileNames, defaultOutputFile);

            return FinalOperation(resultFilePath, preview, form, tempFolder, coverSheet, coverSheetPdfPath);
        }

        /// <summary>
        /// The count starts at 1, so the result is one more than the total page count: PDFs of 3
        /// and 2 pages give 6. Non-PDF inputs are first rendered to a temporary PDF only so that
        /// its pages can be counted. Any exception is logged, and the count reached so far is
        /// returned.
        /// </summary>
        public static int GetPDFPageSize(IList<string> fileNames, string tempFolder) {
            int pageSize = 1;
            try {
                string pdfFileName = string.Empty;
                List<string> lifileWithOutPdf = fileNames.Where(p => !p.EndsWith(PdfExtension, StringComparison.OrdinalIgnoreCase)).ToList();
                if (lifileWithOutPdf.Count > 0) {
                    pdfFileName = ExportFilesWithoutPdfExtension(lifileWithOutPdf, tempFolder);
                }

                List<string> fileNamesToCombine = fileNames.Where(p => p.EndsWith(PdfExtension, StringComparison.OrdinalIgnoreCase)).ToList();
                if (!string.IsNullOrEmpty(pdfFileName)) {
                    fileNamesToCombine.Add(pdfFileName);
                }

                foreach (var fileName in fileNamesToCombine) {
                    using (PdfReader reader = new PdfReader(fileName)) {
                        pageSize += reader.NumberOfPages;
                        reader.Close();
                    }
                }
            } catch (Exception exc) {
                ExceptionHelper.HandleCatched(exc);
            }
            return pageSize;
        }

        private static string GetCombinePDFs(string tempFolder, string[] fileNames, string defaultOutputFile = "") {
            // A temporary name is always generated; a non-empty defaultOutputFile then replaces
            // it. FileMode.Create overwrites any existing file at that path.
            string resultFilePath = FileHelper.GetTempFileName(tempFolder, PdfExtension);
            if (!string.IsNullOrEmpty(defaultOutputFile)) {
                resultFilePath = defaultOutputFile;
            }

            using (FileStream stream = new FileStream(resultFilePath, FileMode.Create)) {
                iTextSharp.text.Document doc = new iTextSharp.text.Document();
                PdfCopy pdf = new PdfCopy(doc, stream);
                PdfReader reader = null;
                try {
                    doc.Open();

                    // PdfCopy appends every page of each input in order, and each reader is closed
                    // as soon as its pages are added.
                    foreach (string file in fileNames) {
                        reader = new PdfReader(file);
                        pdf.AddDocument(reader);
                        reader.Close();
                    }
                } catch (Exception exc) {
                    if (reader != null) reader.Close();
                    // Failures are logged, then thrown, so a file holding only the pages written
                    // before the failure is never returned as the merge.
                    ExceptionHelper.HandleCatched(exc);
                    throw;
                } finally {
                    // The document is closed even after a failure, so the output stream is
                    // finished before the using block disposes it.
                    doc.Close();
                }
            }

            return resultFilePath;
        }

        /// <summary>
        /// Converts the HTML to PDF at fullFilePath through a printable link over a document
        /// server, overwriting any file there. It then passes the path to CallHelper.StartProcess.
        /// </summary>
        public static void ExportToPDF(string html, string fullFilePath) {
            var r = new RichEditDocumentServer {
                HtmlText = html
            };
            var printingSystem = new PrintingSystem();
            var link1 = new PrintableComponentLink(printingSystem);
            link1.Component = r;
            link1.CreateDocument();
            printingSystem.ExportToPdf(fullFilePath);
            CallHelper.StartProcess(null, fullFilePath);
        }
   }
}
