/*
 * Defines a practice picker built on the DevExpress lookup, registering the name
 * PracticeLookUpEdit with EditorRegistrationInfo to tie the editor, its repository item and its
 * popup form together. At run time the constructor lays out the columns, SetPracticeList loads
 * practice rows using a connection string to the practice list database, and SetPractice selects
 * one by ID. The popup is created once per editor and reused, and it is not offered while the
 * editor is read-only.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using WinApp.Editors;
using Point = System.Drawing.Point;

namespace MelriRel.DataControls.Toolkit
{

    public class PracticeLookUpEdit : LookUpEdit
    {
        /// <summary>
        /// Registration runs as soon as the editor type is first used, so the editor name can then
        /// be resolved.
        /// </summary>
        static PracticeLookUpEdit()
        {
            RepositoryItemPracticeLookupEdit.Register();
        }
        /// <summary>
        /// Hides the inherited DesignMode with DesignHelper.IsDesignMode, which the constructor
        /// uses to skip column setup.
        /// </summary>
        public bool DesignMode
        {
            get { return DesignHelper.IsDesignMode(); }
        }
        internal const string EditorName = "PracticeLookUpEdit";
        private PracticePopupLookUpEditForm _popupForm;

        public PracticeLookUpEdit()
        {
            Properties.NullText = string.Empty;

            // Columns are built only outside design mode; in the designer the editor keeps its
            // default columns.
            if (!DesignMode)
            {
                Properties.Columns.Clear();
                Properties.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("ID", "ID", 20, FormatType.None, string.Empty, false, HorzAlignment.Default),
                new LookUpColumnInfo("Name", "Practice Name"),
                new LookUpColumnInfo("LastOpenedDate", "Last Opened Date"),
                new LookUpColumnInfo("Server", "Server"),
                new LookUpColumnInfo("Database", "Database")});

                Properties.DisplayMember = "Name";
                Properties.ValueMember = "ID";
                Properties.BestFitMode = BestFitMode.BestFitResizePopup;
            }
        }

        public void SetPractice(int practiceID)
        {
            // Zero or negative IDs are ignored and leave the current selection unchanged.
            if (practiceID > 0)
            {
                EditValue = practiceID;
            }
        }

        public void SetPracticeList(string practiceListConnectionString)
        {
            var list = PracticeDBInfoMgr.GetPracticeDBInfos(practiceListConnectionString, true);
            // A null result leaves the previous data source in place; otherwise each record
            // becomes a PracticeList row whose properties are bound by the column field names.
            if (list != null)
            {
                Properties.DataSource = list
                    .Select(p => new PracticeList(p.ID, p.PracticeName, p.LastOpenedDate, p.UDLWithSecurityInfo)).ToList();
            }
        }

        protected override bool CanShowPopup
        {
            get { return !Properties.ReadOnly; }
        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPracticeLookupEdit Properties
        {
            get { return base.Properties as RepositoryItemPracticeLookupEdit; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            // One popup form is created on first use and returned on every later call.
            if (_popupForm == null)
            {
                _popupForm = new PracticePopupLookUpEditForm(this);
            }
            return _popupForm;
        }

    }

    public class RepositoryItemPracticeLookupEdit : RepositoryItemLookUpEdit
    {
        static RepositoryItemPracticeLookupEdit()
        {
            Register();
        }

        public RepositoryItemPracticeLookupEdit()
        {

        }

        public static void Register()
        {
            // Maps the editor name to the editor, the repository item, LookUpEdit view info and a
            // button painter.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(PracticeLookUpEdit.EditorName, typeof(PracticeLookUpEdit), typeof(RepositoryItemPracticeLookupEdit), typeof(LookUpEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get { return PracticeLookUpEdit.EditorName; }
        }

    }

    public sealed class PracticePopupLookUpEditForm : PopupLookUpEditForm
    {
        public PracticePopupLookUpEditForm(LookUpEdit owner) : base(owner)
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {

        }
    }
}
