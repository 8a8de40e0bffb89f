/*
 * Repository item for the report-status lookup that registers the editor under its name and fixes
 * a minimum popup size.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Popup;

namespace MelriRel.DataControls
{
    [UserRepositoryItem("Register")]
    public class RepositoryItemLabReportStatusLookUpEdit : RepositoryItemLookUpEdit
    {
        internal const string EditorName = "LabReportStatusLookUpEdit";
        public override string EditorTypeName { get { return EditorName; } }
        /// <summary>
        /// The popup never shrinks below 320 by 80 pixels.
        /// </summary>
        public override Size PopupFormMinSize { get { return new Size(320, 80); } }

        static RepositoryItemLabReportStatusLookUpEdit()
        {
            Register();
        }

        public RepositoryItemLabReportStatusLookUpEdit() : base()
        {

        }

        internal static void Register()
        {
            // Pairs the name with the status lookup, lookup view info and a button painter;
            // EditorName is also what LabReportStatusLookUpEdit.EditorTypeName returns.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                EditorName,
                typeof(LabReportStatusLookUpEdit),
                typeof(RepositoryItemLabReportStatusLookUpEdit),
                typeof(LookUpEditViewInfo),
                new ButtonEditPainter(),
                true));
        }
    }
}
