/*
 * Holds the document, data context, custom tab list and preview flag that BaseVisitor copies into
 * each visitor. The constructors differ in what the caller supplies. A data context that is not
 * passed in is created through the factory with true. A tab list that is not passed in is loaded
 * through ISlimCustomTabFactory using the context. The last constructor copies the document, tabs
 * and preview flag from an existing WriteDatabaseVerificationVisitor but uses the given context.
 */
using System.Collections.Generic;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class VisitorData
    {
        public Document Document { get; private set; }

        public IList<SlimCustomTab> Tabs { get; private set; }

        public IDataContextWrapper Dc { get; private set; }

        public bool IsPreview { get; private set; }

        public VisitorData(Document doc, IDataContextWrapper dc, IList<SlimCustomTab> tabs, bool isPreview)
        {
            Document = doc;

            Dc = dc;

            Tabs = tabs;

            IsPreview = isPreview;
        }

        public VisitorData(Document doc, IList<SlimCustomTab> tabs, bool isPreview)
        {
            Document = doc;

            Dc = L.Get<IDataContextWrapperFactory>().Create(true);

            Tabs = tabs;

            IsPreview = isPreview;
        }

        public VisitorData(Document doc, bool isPreview)
        {
            Document = doc;

            Dc = L.Get<IDataContextWrapperFactory>().Create(true);

            // Tabs are loaded only after Dc is created, because the tab factory reads through that
            // context.
            Tabs = L.Get<ISlimCustomTabFactory>().GetList(Dc);

            IsPreview = isPreview;
        }

        public VisitorData(Document doc, IDataContextWrapper dc, bool isPreview)
        {
            Document = doc;

            Dc = dc;

            // Loads the tabs through the caller's context instead of creating a new one.
            Tabs = L.Get<ISlimCustomTabFactory>().GetList(dc);

            IsPreview = isPreview;
        }

        public VisitorData(WriteDatabaseVerificationVisitor visitor, IDataContextWrapper dc)
        {
            // Only Dc comes from the caller; everything else is taken from the given visitor.
            Document = visitor.Document;

            Dc = dc;

            Tabs = visitor.Tabs;

            IsPreview = visitor.IsPreview;
        }
    }
}
