/*
 * Extension methods on a rich-edit Document that check required quick-word hyperlinks, copy and
 * rewrite header and footer content of the first section, read header and footer text, and refresh
 * fields or prune empty table rows and columns. Header and footer access always goes through
 * Sections[0] with a BeginUpdate/EndUpdate pair, and every writer closes that pair in a finally
 * block. UpdateHeaderFooter does the rewriting. For each non-empty header or footer it copies the
 * RTF into a separate document server and runs the note visitors over that copy. It then replaces
 * each token's text in the real header or footer with the value the visitors computed.
 */
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.PatientNotes.Expression;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;

namespace MelriRel.BussinessManager.PatientNotes
{
    public static class DocumentExtensions
    {
        /// <summary> Check whether document contains un-populated quick words. </summary>
        /// <returns> true if document contains un-populated quick worlds.</returns>
        public static bool ContainsUnPopulatedReqQuickWord(this Document doc, RichEditControl richEdit, out string errorText)
        {
            // Walks the required quick-word hyperlinks in document order and stops at the first
            // one whose line has no usable content after it. errorText stays empty when no such
            // hyperlink is found.
            errorText = string.Empty;
            // Only clickable hyperlinks whose type value matches the required quick-word value,
            // compared ignoring case, are checked.
            var ifMessage = doc.Range.GetClickableHyperlinks(doc).Where(x => x.GetTypeValue().EqualsIgnoreCase(QuickWordType.Req.HyperlinkValue));

            foreach (Hyperlink hyperlink in ifMessage)
            {
                // The caret goes to the hyperlink and then to the end of its line because
                // ContainsUnpopulatedQuickWordCore measures the span from the hyperlink to the
                // caret. Without this step the span would end wherever the caret happened to be.
                // As a result the caret moves even when the method returns false.
                doc.CaretPosition = hyperlink.Range.Start;
                new EndOfLineCommand(richEdit).Execute();
                if (doc.ContainsUnpopulatedQuickWordCore(hyperlink))
                {
                    errorText = "One or more required fields have not been populated in your note";
                    // The caret is put back on the offending hyperlink and the editor is focused,
                    // so the user lands on the field to fill.
                    doc.CaretPosition = hyperlink.Range.Start;
                    richEdit.Focus();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Treats the quick word as unpopulated when the text after the hyperlink, up to the caret,
        /// is absent, blank, or contains another clickable hyperlink.
        /// </summary>
        private static bool ContainsUnpopulatedQuickWordCore(this Document doc, Hyperlink hyperlink)
        {
            // Example: a hyperlink ending at 20 with the caret at 30 gives Start 21 and a range of
            // length 9. A caret at 21 or earlier means nothing follows the hyperlink, so it counts
            // as unpopulated.
            int Start = hyperlink.Range.End.ToInt() + 1;
            if (Start >= doc.CaretPosition.ToInt())
            {
                return true;
            }
            var r = doc.CreateRange(Start, (doc.CaretPosition.ToInt() - Start));
            return r.ContainsClickableHyperlinks(doc) || StringHelper.IsBlank(doc.GetText(r));
        }

        /// <summary>
        /// Copies a header's RTF into the first section only when that header is empty here and the
        /// source has non-whitespace text, so existing header content is never overwritten.
        /// </summary>
        public static void InsertHeaderRtfText(this Document document, Document headerDocument, HeaderFooterType headerFooterType)
        {
            if (document.NotEmptyHeader(headerFooterType) || string.IsNullOrWhiteSpace(headerDocument.Text)) return;

            SubDocument headerPrimary = null;

            try
            {
                headerPrimary = document.Sections[0].BeginUpdateHeader(headerFooterType);
                // The RTF is inserted at the start of the header subdocument.
                headerPrimary.InsertRtfText(headerPrimary.Range.Start, headerDocument.RtfText);
            }
            finally
            {
                // EndUpdateHeader runs even if the insert throws, closing the update opened above.
                document.Sections[0].EndUpdateHeader(headerPrimary);
            }
        }

         /// <summary>
         /// Footer counterpart of InsertHeaderRtfText, with the same skip rule for an existing
         /// footer or a blank source.
         /// </summary>
         public static void InsertFooterRtfText(this Document document, Document footerDocument, HeaderFooterType headerFooterType)
         {
            if (document.NotEmptyFooter(headerFooterType) || string.IsNullOrWhiteSpace(footerDocument.Text)) return;

            SubDocument footerPrimary = null;

            try
            {
                footerPrimary = document.Sections[0].BeginUpdateFooter(headerFooterType);
                footerPrimary.InsertRtfText(footerPrimary.Range.Start, footerDocument.RtfText);
            }
            finally
            {
                document.Sections[0].EndUpdateFooter(footerPrimary);
            }
         }

        /// <summary> Update document within document header footer. </summary>
        public static void UpdateHeaderFooter(this Document doc, HeaderFooterData data, bool isPreview)
        {
            // Headers are processed for every HeaderFooterType value before any footer. Types
            // whose header or footer is missing or blank are skipped inside the helpers.
            foreach (HeaderFooterType hft in System.Enum.GetValues(typeof(HeaderFooterType)))
            {
                doc.UpdateHeader(data, hft, isPreview);
            }

            foreach (HeaderFooterType hft in System.Enum.GetValues(typeof(HeaderFooterType)))
            {
                doc.UpdateFooter(data, hft, isPreview);
            }
        }

        private static void UpdateHeader(this Document doc, HeaderFooterData data, HeaderFooterType headerFooterType, bool isPreview)
        {
            // The header's RTF is loaded into a separate RichEditDocumentServer so the visitors
            // run on a copy. The real header is changed only by the token replacements in the
            // public UpdateHeader overload.
            if (doc.NotEmptyHeader(headerFooterType))
            {
                var newEditor = new RichEditDocumentServer() { RtfText = doc.GetHeaderRtfText(headerFooterType) } ;

                DocumentErrorVisitor visitor = new DocumentErrorVisitor(new VisitorData(newEditor.Document, data.Dc, data.Tabs, isPreview), data.Patient.ID);
                visitor.VisitTree();
                // UpdateDocument returns the set of fields with their computed values, and those
                // drive the text replacement below.
                var fields = new UpdateGuideDocumentVisitor(visitor).UpdateDocument(data.PatientNote, null, true);
                doc.UpdateHeader(headerFooterType, fields);
            }
        }

        private static void UpdateFooter(this Document doc, HeaderFooterData data, HeaderFooterType headerFooterType, bool isPreview)
        {
            if (doc.NotEmptyFooter(headerFooterType))
            {
                // Same flow as UpdateHeader, applied to a copy of the footer's RTF.
                var newEditor = new RichEditDocumentServer() { RtfText = doc.GetFooterRtfText(headerFooterType) };
                DocumentErrorVisitor visitor = new DocumentErrorVisitor(new VisitorData(newEditor.Document, data.Dc, data.Tabs, isPreview), data.Patient.ID);

                UpdateGuideDocumentVisitor updateGuideVisitor = new UpdateGuideDocumentVisitor(visitor);
                var fields = updateGuideVisitor.UpdateDocument(data.PatientNote, null, true);
                doc.UpdateFooter(headerFooterType, fields);
            }
        }
        /// <summary>
        /// Replaces, inside the given header, the text of each field's token with the field's
        /// updated value. A null value removes the token text.
        /// </summary>
        public static void UpdateHeader(this Document doc, HeaderFooterType headerFooterType, ISet<FetchValueField> fields)
        {
            SubDocument headerPrimary = null;

            try
            {
                headerPrimary = doc.Sections[0].BeginUpdateHeader(headerFooterType);
                foreach (FetchValueField fvf in fields)
                {
                    // Fields whose token payload is not a CommonToken are left unchanged.
                    // ReplaceAll with SearchOptions.None changes every occurrence of the token
                    // text in the header, not only the one the token came from.
                    if (fvf.Token.Payload is Antlr4.Runtime.CommonToken token)
                        headerPrimary.ReplaceAll(token.Text, (fvf.UpdatedValue ?? string.Empty), SearchOptions.None);
                }

                // The return still passes through finally, so EndUpdateHeader always runs.
                return;
            }
            finally
            {
                doc.Sections[0].EndUpdateHeader(headerPrimary);
            }

        }

        /// <summary>
        /// Footer counterpart of the header replacement, with the same rules for payloads and null
        /// values.
        /// </summary>
        public static void UpdateFooter(this Document doc, HeaderFooterType headerFooterType, ISet<FetchValueField> fields)
        {
            SubDocument footerPrimary = null;

            try
            {
                footerPrimary = doc.Sections[0].BeginUpdateFooter(headerFooterType);
                foreach (FetchValueField fvf in fields)
                {
                    if (fvf.Token.Payload is Antlr4.Runtime.CommonToken token)
                        footerPrimary.ReplaceAll(token.Text, (fvf.UpdatedValue ?? string.Empty), SearchOptions.None);
                }

                return;
            }
            finally
            {
                doc.Sections[0].EndUpdateFooter(footerPrimary);
            }

        }

        /// <summary>
        /// A header counts as not empty only if it exists and its text holds something other than
        /// whitespace.
        /// </summary>
        public static bool NotEmptyHeader(this Document doc, HeaderFooterType headerFooterType)
        {
            return doc.Sections[0].HasHeader(headerFooterType) && !string.IsNullOrWhiteSpace(doc.GetHeaderText(headerFooterType));
        }

        public static bool NotEmptyFooter(this Document doc, HeaderFooterType headerFooterType)
        {
            return doc.Sections[0].HasFooter(headerFooterType) && !string.IsNullOrWhiteSpace(doc.GetFooterText(headerFooterType));
        }

        /// <summary> Check whether paragraph in current position is empty and delete it if it is empty. </summary>
        public static void DeleteEmptyParagraph(this Document doc, DocumentPosition pos)
        {
            // The whole paragraph holding pos is deleted when its text trims to empty.
            var paragraph = doc.Paragraphs.Get(pos);
            if (doc.GetText(paragraph.Range).Trim() == string.Empty)
                doc.Delete(paragraph.Range);
        }

        /// <summary>
        /// Reads header text through a begin/end update pair. A missing header yields an empty
        /// string rather than an error.
        /// </summary>
        public static string GetHeaderText(this Document doc, HeaderFooterType headerFooterType)
        {
            if (doc.Sections[0].HasHeader(headerFooterType))
            {
                var headerPrimary = doc.Sections[0].BeginUpdateHeader(headerFooterType);
                var headerPrimaryText = headerPrimary.GetText(headerPrimary.Range);
                doc.Sections[0].EndUpdateHeader(headerPrimary);
                return headerPrimaryText;
            }

            return string.Empty;
        }

        public static string GetPrimaryHeaderText(this Document doc)
        {
            return GetHeaderText(doc, HeaderFooterType.Primary);
        }

        /// <summary>
        /// Same as GetHeaderText but returns the content as RTF, which UpdateHeader loads into its
        /// working copy.
        /// </summary>
        public static string GetHeaderRtfText(this Document doc, HeaderFooterType headerFooterType)
        {
            if (doc.Sections[0].HasHeader(headerFooterType))
            {
                var headerPrimary = doc.Sections[0].BeginUpdateHeader(headerFooterType);
                var headerPrimaryText = headerPrimary.GetRtfText(headerPrimary.Range);
                doc.Sections[0].EndUpdateHeader(headerPrimary);
                return headerPrimaryText;
            }
            return string.Empty;
        }

        public static string GetPrimaryHeaderRtfText(this Document doc)
        {
            return GetHeaderRtfText(doc, HeaderFooterType.Primary);
        }

        public static string GetPrimaryFooterRtfText(this Document doc)
        {
            return GetFooterRtfText(doc, HeaderFooterType.Primary);
        }


        /// <summary>
        /// Footer RTF counterpart, used by UpdateFooter to build its working copy.
        /// </summary>
        public static string GetFooterRtfText(this Document doc, HeaderFooterType headerFooterType)
        {
            if (doc.Sections[0].HasFooter(headerFooterType))
            {
                var footerPrimary = doc.Sections[0].BeginUpdateFooter(headerFooterType);
                var footerPrimaryText = footerPrimary.GetRtfText(footerPrimary.Range);
                doc.Sections[0].EndUpdateFooter(footerPrimary);
                return footerPrimaryText;
            }

            return string.Empty;
        }

        public static string GetPrimaryFooterText(this Document doc)
        {
            return GetFooterText(doc, HeaderFooterType.Primary);
        }

        /// <summary>
        /// Footer plain-text counterpart, used by NotEmptyFooter.
        /// </summary>
        public static string GetFooterText(this Document doc, HeaderFooterType headerFooterType)
        {
            if (doc.Sections[0].HasFooter(headerFooterType))
            {
                var footerPrimary = doc.Sections[0].BeginUpdateFooter(headerFooterType);
                var footerPrimaryText = footerPrimary.GetText(footerPrimary.Range);
                doc.Sections[0].EndUpdateFooter(footerPrimary);
                return footerPrimaryText;
            }

            return string.Empty;
        }

        /// <summary> Delete Empty Grid Columns . </summary>
        public static void DeleteEmptyGridColumns(this Document doc, System.Collections.Generic.IList<Table> tables)
        {
            // DeleteEmptyColumns is called on each table in the given list.
            foreach (var table in tables)
            {
                if (tables.Contains(table))
                    table.DeleteEmptyColumns(doc);
            }
        }


        /// <summary> Update field within document. </summary>
        public static void UpdateFields(this Document doc)
        {
            FieldCollection fc = doc.Fields;

            // Fields are updated one by one, by index, across the whole document.
            for (int i = 0; i < fc.Count; i++)
            {
                fc[i].Update();
            }
        }

        /// <summary> Update field within given document range. </summary>
        public static void UpdateFieldsWithinRange(this Document doc, DocumentRange range)
        {
            // Nothing is updated when doc or range is null. Otherwise only fields whose range lies
            // wholly inside range are updated, so a field straddling the boundary is skipped.
            if (doc != null && !(range is null))
            {
                foreach (Field nestField in doc.Fields)
                {
                    if (range.ContainsRange(nestField.Range))
                    {
                        nestField.Update();
                    }
                }
            }
        }

        /// <summary> Delete Empty Grid Rows </summary>
        public static void DeleteEmptyGridRows(this Document doc, System.Collections.Generic.IList<Table> tables)
        {
            // Iterates the document's tables and acts only on those also in the given list, so
            // listed tables not found in the document are ignored.
            foreach (var table in doc.Tables)
            {
                if (tables.Contains(table))
                    table.DeleteEmptyRows(doc);
            }
        }
    }
}
