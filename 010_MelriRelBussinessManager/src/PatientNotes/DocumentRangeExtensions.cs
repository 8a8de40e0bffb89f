// Text and range helpers of the note engine on the RichEdit document: occurrences, containment and quick-word hyperlinks.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.PatientNotes;

namespace MelriRel.BussinessManager.PatientNotes
{
    public static class DocumentRangeExtensions
    {
        // Start offsets of every occurrence of value in text, left to right (case-sensitive, overlapping ones too).
        public static List<int> IndexOfAll(this string text, string value)
        {
            var result = new List<int>();
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(value))
                return result;
            for (int i = text.IndexOf(value, StringComparison.Ordinal); i >= 0; i = text.IndexOf(value, i + 1, StringComparison.Ordinal))
                result.Add(i);
            return result;
        }

        public static bool ContainsRange(this DocumentRange range, DocumentRange other)
        {
            if (range == null || other == null)
                return false;
            return other.Start.ToInt() >= range.Start.ToInt() && other.End.ToInt() <= range.End.ToInt();
        }

        // The "type" value of a quick-word hyperlink's query (?type=Req&...), or null.
        public static string GetTypeValue(this Hyperlink hyperlink)
        {
            var uri = hyperlink?.NavigateUri;
            return string.IsNullOrEmpty(uri) ? null : HyperlinkUriParser.ParseQueryString(uri)["type"];
        }

        public static bool IsClickable(this Hyperlink hyperlink)
        {
            return !string.IsNullOrEmpty(hyperlink.GetTypeValue());
        }

        // The Tab quick words of the range, in document order.
        public static IList<Hyperlink> GetTabHyperlinks(this DocumentRange range, SubDocument doc)
        {
            return range.GetClickableHyperlinks(doc).Where(x => string.Equals(x.GetTypeValue(), QuickWordType.Tab.HyperlinkValue, StringComparison.OrdinalIgnoreCase))
                .OrderBy(x => x.Range.Start.ToInt()).ToList();
        }

        // Quick words (Tab, Req, Keyboard, ...) are the hyperlinks with a type in their query.
        public static IList<Hyperlink> GetClickableHyperlinks(this DocumentRange range, SubDocument doc)
        {
            return doc.Hyperlinks.Get(range).Where(x => !string.IsNullOrEmpty(x.GetTypeValue())).ToList();
        }

        public static bool ContainsClickableHyperlinks(this DocumentRange range, SubDocument doc)
        {
            return range.GetClickableHyperlinks(doc).Count > 0;
        }

        public static bool ContainsHyperlink(this DocumentRange range, SubDocument doc)
        {
            return doc.Hyperlinks.Get(range).Count > 0 || doc.Hyperlinks.Any(x => x.Range.Contains(range.Start) && x.Range.End.ToInt() > range.Start.ToInt());
        }

        // Quick words left in the range are dropped: a placeholder still showing its marker text (<Tab>) goes with
        // its text, a quick word laid over the user's own words leaves the words behind.
        public static void DeleteUnUsedClickableHyperlinks(this DocumentRange range, SubDocument doc)
        {
            if (range == null)
                return;
            foreach (var link in range.GetClickableHyperlinks(doc).OrderByDescending(x => x.Range.Start.ToInt()).ToList())
            {
                var linkRange = link.Range;
                var text = doc.GetText(linkRange).Trim();
                doc.Hyperlinks.Remove(link);
                if (text.StartsWith("<") && text.EndsWith(">"))
                    doc.Delete(linkRange);
            }
        }
    }
}
