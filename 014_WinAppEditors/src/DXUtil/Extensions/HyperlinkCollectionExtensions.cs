/*
 * Copies every Hyperlink of a rich-edit document's HyperlinkCollection into a new generic list,
 * giving callers an IList they can index and query with LINQ.
 */
using System.Collections.Generic;
using DevExpress.XtraRichEdit.API.Native;

namespace WinApp.Editors.DXUtil.Extensions
{
    public static class HyperlinkCollectionExtensions
    {
        public static IList<Hyperlink> ToHyperlinkList(this HyperlinkCollection hyperlinks)
        {
            IList<Hyperlink> hyperlinkList = new List<Hyperlink>();

            foreach (Hyperlink link in hyperlinks)
            {
                hyperlinkList.Add(link);
            }
            return hyperlinkList;
        }
    }
}
