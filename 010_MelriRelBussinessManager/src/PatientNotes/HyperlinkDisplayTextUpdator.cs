/*
 * Replaces a hyperlink's visible text with a value's string form, padded with one space on each
 * side. The edit is skipped when the trimmed current text already equals that string.
 */
using System;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;

namespace MelriRel.BussinessManager.PatientNotes
{
    public class HyperlinkDisplayTextUpdator
    {
        public void Update(Document doc, Hyperlink hyperlink, object realText)
        {
            var displayText = realText == null ? string.Empty : realText.ToString();
            var range = hyperlink.Range;
            var oldString = doc.GetText(range);
            var trimmedOldString = oldString.Trim();
            // The comparison is ordinal against the trimmed old text, so an old " abc " matches a
            // new "abc" and the document is left untouched. A null value becomes empty, which
            // matches an all-whitespace old text.
            if (displayText.Equals(trimmedOldString, StringComparison.Ordinal))
            {
                return;
            }
            var builder = new StringBuilder();
            builder.Append(" ");
            builder.Append(displayText);
            builder.Append(" ");
            try
            {
                // Batches the insert and delete as one update; finally guarantees EndUpdate even
                // if an edit throws.
                doc.BeginUpdate();
                // The new text goes in at the old start first, then exactly the old length is
                // removed after it. Replacing " ab " (4 chars) with " xyz " (5 chars) inserts 5
                // and then deletes the 4 that follow.
                var newRange = doc.InsertSingleLineText(range.Start, builder.ToString());
                doc.Delete(doc.CreateRange(newRange.End, oldString.Length));
            }
            finally
            {
                doc.EndUpdate();
            }
        }
    }
}
