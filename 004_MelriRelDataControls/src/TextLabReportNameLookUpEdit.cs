/*
 * Lookup editor for lab report names whose popup can offer an add button that opens a report-name
 * dialog. The editor forwards its ReportNameCreated event, the add-button switch and two linked
 * editors to its repository item, which stores the handlers in its Events list and copies them in
 * Assign. When the popup's OK button is pressed, the popup form reads the HL7 report name text and
 * the category from the linked editors, shows the dialog, then raises ReportNameCreated through
 * the repository item with the new name's ID.
 */
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using WinApp.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using MelriRel.DataAccess.Entities;
using MelriRel.DataControls.HL7.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using MelriRel.DataAccess.HL7;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.BussinessManager;
using System.Windows.Forms;
using MelriRel.DataAccess.FieldIDs;
using WinApp;
using static WinApp.CheckAccessHelper;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.GeneralModules;
using WinApp.UICommon;

using MelriRel.DataAccess.Interfaces;
using WinApp.Editors.Controls;


namespace MelriRel.DataControls
{
    [ToolboxItem(true)]
    public class TextLabReportNameLookUpEdit : BaseLookUpEdit, IDrawBackColor
    {
        /// <summary>
        /// Handlers are held by the repository item rather than the control, so they travel with it
        /// when Assign copies one item into another.
        /// </summary>
        public event ReportNameCreatedEventHandler ReportNameCreated
        {
            add { Properties.ReportNameCreated += value; }
            remove { Properties.ReportNameCreated -= value; }
        }

        public new RepositoryItemTextLabReportNameLookUpEdit Properties { get { return base.Properties as RepositoryItemTextLabReportNameLookUpEdit; } }
        public override string EditorTypeName { get { return RepositoryItemTextLabReportNameLookUpEdit.EditorName; } }

        static TextLabReportNameLookUpEdit()
        {
            RepositoryItemTextLabReportNameLookUpEdit.Register();
        }

        /// <summary>
        /// Read by the popup's add button for the category ID to prefill; it is used without a null
        /// check, so it must be set before that button is pressed.
        /// </summary>
        public TextLabCategoryLookUpEdit CategoryEditor
        {
            get { return Properties.CategoryEditor; }
            set { Properties.CategoryEditor = value; }
        }

        /// <summary>
        /// Its Text prefills the new row in the add dialog and is also read without a null check.
        /// </summary>
        public HL7LabReportNameTextEdit HL7ReportNameEditor
        {
            get { return Properties.HL7ReportNameEditor; }
            set { Properties.HL7ReportNameEditor = value; }
        }

        /// <summary>
        /// Returns false when the bound data source is not an IList&lt;IDName&gt;, for example when
        /// nothing is bound yet.
        /// </summary>
        public bool ContainsReportNameID(int? reportNameID)
        {
            var reportNames = Properties.DataSource as IList<IDName>;
            if (reportNames == null) return false;
            return reportNames.Any(x => x.ID == reportNameID);
        }

        /// <summary>
        /// A category ID of 5 binds names whose TextLabCategoryID is 5; zero or less binds names
        /// with no category (null or 0). Unlike DataSource, inactive names are not filtered out
        /// here.
        /// </summary>
        public void SetDataSource(TextLabCategoryLookUpEdit lkpTextLabCategory)
        {
            int labCategoryID = lkpTextLabCategory.EntityID;
            if (labCategoryID > 0)
            {
                var query = TextLabReportNameMgr.GetList().Where(p => p.TextLabCategoryID == labCategoryID);
                var list = query.Select(p => new IDName(p.ID, p.Name)).ToList();
                this.BindDDL(list, Caption, SortByName);
            }
            else
            {
                var query = TextLabReportNameMgr.GetList().Where(p => p.TextLabCategoryID == null || p.TextLabCategoryID == 0);
                var list = query.Select(p => new IDName(p.ID, p.Name)).ToList();
                this.BindDDL(list, Caption, SortByName);
            }
        }

        /// <summary>
        /// Binds the given list as is, with the same caption and sort setting as the category
        /// overload.
        /// </summary>
        public void SetDataSource(List<IDName> reportNames)
        {
            this.BindDDL(reportNames, Caption, SortByName);
        }

        /// <summary>
        /// ShowAddButton picks the custom popup form with the add button; otherwise the standard
        /// lookup popup is used.
        /// </summary>
        protected override PopupBaseForm CreatePopupForm()
        {
            if (Properties.ShowAddButton)
            {
                return new LabReportNamePopupLookUpEditForm(this);
            }
            else
            {
                return base.CreatePopupForm();
            }
        }

        protected override List<IDName> DataSource
        {
            get
            {
                // Returning an empty list keeps the designer from opening a data context.
                if (DesignMode) return new List<IDName>();
                // ToList loads all report names before inactive ones are filtered out in memory;
                // the result is then sorted by Name.
                var array = L.Get<IDataContextWrapperFactory>().Create(false).TextLabReportNames
                    .ToList().Where(p => !p.Inactive)
                    .Select(e => new IDName(e.ID, e.Name)).ToList();
                return array.OrderBy(e => e.Name).ToList();
            }
        }

        protected override string Caption => "Report Names";

        /// <summary>
        /// A read-only editor never opens its popup, so the add button is unreachable then.
        /// </summary>
        protected override bool CanShowPopup => !Properties.ReadOnly;

        private bool _drawBackColor;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DrawBackColor
        {
            get { return _drawBackColor; }
            set { _drawBackColor = value; }
        }

        /// <summary>
        /// True once an entity is selected, as EntityID is then positive.
        /// </summary>
        public bool AllBackColorGreen => EntityID > 0;
    }

    [UserRepositoryItem("Register")]
    public class RepositoryItemTextLabReportNameLookUpEdit : RepositoryItemLookUpEdit
    {
        #region 初始化

        internal const string EditorName = "TextLabReportNameLookUpEdit";
        /// <summary>
        /// Key object for this event in the Events list, one instance shared by all items of this
        /// type.
        /// </summary>
        private static readonly object s_reportNameCreated;
        static RepositoryItemTextLabReportNameLookUpEdit()
        {
            s_reportNameCreated = new object();
            RepositoryItemTextLabReportNameLookUpEdit.Register();
        }

        #endregion

        #region 声明事件

        public event ReportNameCreatedEventHandler ReportNameCreated
        {
            add { Events.AddHandler(s_reportNameCreated, value); }
            remove { Events.RemoveHandler(s_reportNameCreated, value); }
        }

        #endregion

        #region 可读写属性

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowAddButton { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HL7LabReportNameTextEdit HL7ReportNameEditor { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TextLabCategoryLookUpEdit CategoryEditor { get; set; }

        #endregion

        #region 构造函数

        public RepositoryItemTextLabReportNameLookUpEdit() : base()
        {
        }

        #endregion

        #region 可重写属性

        public override string EditorTypeName { get { return EditorName; } }

        #endregion

        #region Register

        internal static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                EditorName,
                typeof(TextLabReportNameLookUpEdit),
                typeof(RepositoryItemTextLabReportNameLookUpEdit),
                typeof(LookUpEditViewInfo),
                new ButtonEditPainter(),
                true));
        }

        #endregion

        #region Assign

        /// <summary>
        /// DevExpress calls Assign when it copies one repository item into another; BeginUpdate and
        /// EndUpdate batch the change notifications until the copy is done.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {

            BeginUpdate();
            try
            {
                base.Assign(item);
                // The cast throws InvalidCastException if the item is of another type.
                var source = (RepositoryItemTextLabReportNameLookUpEdit)item;
                this.ShowAddButton = source.ShowAddButton;
                this.HL7ReportNameEditor = source.HL7ReportNameEditor;
                this.CategoryEditor = source.CategoryEditor; 
                
                // Adds the source's combined handler delegate under the same key, so handlers
                // attached to the source also fire from this copy.
                Events.AddHandler(s_reportNameCreated, source.Events[s_reportNameCreated]);
            }
            finally
            {
                EndUpdate();
            }
        }

        #endregion

        /// <summary>
        /// Sends OwnerEdit as the sender; a null reportName raises the event with a null
        /// ReportNameID, and nothing happens when no handler is attached.
        /// </summary>
        public void PerformReportNameCreated(TextLabReportName reportName)
        {
            var handler = Events[s_reportNameCreated] as ReportNameCreatedEventHandler;
            if (handler != null)
            {
                handler(OwnerEdit, new ReportNameCreatedEventArgs(reportName?.ID));
            }
        }
    }

    /// <summary>
    /// Popup form that turns the lookup's OK button into an "Add Report Name" button.
    /// </summary>
    public class LabReportNamePopupLookUpEditForm : PopupLookUpEditForm
    {
        public LabReportNamePopupLookUpEditForm(LookUpEdit ownerEdit)
            : base(ownerEdit)
        {
            OkButton.Text = "Add Report Name";
        }

        protected override void SetupButtons()
        {
            base.SetupButtons();
            // Forces the OK button to show after the base setup decides the button layout.
            this.fShowOkButton = true;
        }

        /// <summary>
        /// Closes the popup before showing the modal dialog, prefills a row with the HL7 report
        /// name text and the category ID, and after the dialog closes raises ReportNameCreated with
        /// the dialog's created name; the dialog is disposed when the using block ends.
        /// </summary>
        protected override void OnOkButtonClick()
        {
            OwnerEdit.ClosePopup();
            using (var dialog = L.Get<IFormFactory>().CreateLabReportNameDialog())
            {
                var ownerEdit = (TextLabReportNameLookUpEdit)OwnerEdit;
                dialog.AddNewRow(Tuple.Create(ownerEdit.HL7ReportNameEditor.Text, ownerEdit.CategoryEditor.NullableEntityID));
                dialog.ShowDialog(ownerEdit?.FindForm());
                RepositoryItemTextLabReportNameLookUpEdit reportNameLookUpEdit = ownerEdit.Properties;
                if (reportNameLookUpEdit == null) return;
                reportNameLookUpEdit.PerformReportNameCreated(dialog.CreatedHL7ReportName);
            }
        }
    }

    /// <summary>
    /// Carries the new report name's ID, which may be null.
    /// </summary>
    public class ReportNameCreatedEventArgs : EventArgs
    {
        public ReportNameCreatedEventArgs(int? reportNameID)
        {
            ReportNameID = reportNameID;
        }

        public int? ReportNameID { get; private set; }
    }
}
