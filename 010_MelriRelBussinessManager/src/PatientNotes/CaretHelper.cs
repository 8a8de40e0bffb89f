/*
 * Reports whether the caret of a rich-edit control lies inside a hyperlink of a given kind. Each
 * method scans the document's hyperlinks in order and stops at the first one whose range contains
 * the caret position. Clickable links are recognized through IsClickable. Multimedia and keyboard
 * links are recognized by the "type" entry of the link's query string, which also carries their
 * numeric ID. Results come back through out parameters or as a CaretKeyboard value.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using System.Linq;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.PatientNotes;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.PatientNotes
{
    public static class CaretHelper
    {
        /// <summary>
        /// The first clickable link whose range holds the caret wins; when none does, currentLink
        /// is set to null and false is returned.
        /// </summary>
        public static bool CaretInsideClickable(RichEditControl richEdit, out Hyperlink currentLink)
        {
            Document doc = richEdit.Document;
            DocumentPosition position = doc.CaretPosition;
            foreach (var link in doc.Hyperlinks)
            {
                if (link.IsClickable() && link.Range.Contains(position))
                {
                    currentLink = link;
                    return true;
                }
            }
            currentLink = null;
            return false;
        }

        public static bool CaretInsideMultimedia(RichEditControl richEdit, out Hyperlink currentLink, out int multimediaID)
        {
            Document doc = richEdit.Document;
            DocumentPosition position = doc.CaretPosition;
            // Set before the loop so the out parameter holds 0 when no multimedia link contains
            // the caret.
            multimediaID = 0;
            foreach (var link in doc.Hyperlinks)
            {
                var queryString = HyperlinkUriParser.ParseQueryString(link.NavigateUri);
                // The type match ignores case under the current culture, so a "type=multimedia"
                // link also qualifies.
                if ("Multimedia".Equals(queryString["type"], StringComparison.CurrentCultureIgnoreCase) && link.Range.Contains(position))
                {
                    int mediaID = NumericHelper.GetInt(queryString["MultimediaID"]);
                    currentLink = link;
                    multimediaID = mediaID;
                    return true;
                }
            }
            currentLink = null;
            return false;
        }

        public static CaretKeyboard CaretInsideKeyboard(RichEditControl richEdit)
        {
            Document doc = richEdit.Document;
            DocumentPosition position = doc.CaretPosition;

            foreach (var link in doc.Hyperlinks)
            {
                var queryString = HyperlinkUriParser.ParseQueryString(link.NavigateUri);
                if ("Keyboard".Equals(queryString["type"], StringComparison.CurrentCultureIgnoreCase) && link.Range.Contains(position))
                {
                    int keyboardType = NumericHelper.GetInt(queryString["KeyboardType"]);
                    // A keyboard link whose KeyboardType code is not among the IDs in
                    // KeyboardType.Items is skipped, and the scan goes on. For example,
                    // KeyboardType=99 with no such ID lets a later matching link still be
                    // returned.
                    var item = KeyboardType.Items.Select(x => x.ID).Contains(keyboardType);
                    if (item)
                    {
                        return new CaretKeyboard(true, link, (KeyboardType)keyboardType);
                    }
                }
            }
            // Returned when no link both holds the caret and carries a known keyboard type.
            return new CaretKeyboard(false, null, KeyboardType.None);
        }
    }

    /// <summary>
    /// Holds the outcome of CaretInsideKeyboard; its setters are private, so values are fixed at
    /// construction.
    /// </summary>
    public sealed class CaretKeyboard
    {
        public bool CaretInsideKeyboard { get; private set; }
        public Hyperlink CurrentLink { get; private set; }
        public KeyboardType KeyboardType { get; private set; }

        public CaretKeyboard(bool caretInsideKeyboard, Hyperlink currentLink, KeyboardType keyboardType)
        {
            CaretInsideKeyboard = caretInsideKeyboard;
            CurrentLink = currentLink;
            KeyboardType = keyboardType;
        }
    }
}
