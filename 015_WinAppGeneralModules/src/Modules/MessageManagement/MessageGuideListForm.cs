/*
 * Lists all messaging guides in a read-only banded grid and opens MessageGuideDetailForm to
 * create, edit or copy them. The grid data comes from MessageTemplateList.GetList, and deletes go
 * straight to MessageTemplateDAO. Each retrieve, create, update and delete permission maps to a
 * MessageGuide operation constant. A copy is made in a fresh data context with its code blanked
 * and handed to the detail form's copy constructor.
 */
using System.Windows.Forms;
using WinApp.Editors.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using CheckAccessHelper=WinApp.CheckAccessHelper;
using WinApp.GeneralModules.Helpers;
using DevExpress.XtraGrid.Views.BandedGrid;
using WinApp.GeneralModules.DataAccess.Accessor;
namespace WinApp.GeneralModules.Modules.MessageManagement
{
    using Constants = WinApp.GeneralModules.Globals.Constants;
    public class MessageGuideListForm : ListForm
    {
        #region Constructors

        /// <summary>
        /// The caption of the EntityName column is supplied by the caller.
        /// </summary>
        public MessageGuideListForm(string colEntityCaption)
        {
            InitializeComponent();
            colEntity.Caption = colEntityCaption;
        }

        #endregion

        #region Implements ListForm
        protected override Form DoGetNewDetailForm()
        {
            return new MessageGuideDetailForm();
        }

        protected override Form DoGetInstancedDetailFormWithIntPrimaryKey(int id)
        {
            return new MessageGuideDetailForm(id);
        }

        protected sealed override object DoCopy(int id, out AbstractDataContextWrapper dc)
        {
            // The copy is made in a new GMDataContext wrapper, which is returned through dc. Its
            // code is cleared so the detail form's unique-index check fills in a generated one on
            // save.
            MessageTemplate entity = MessageTemplateDAO.GetSingle(id);
            dc = new GMDataContextWrapper(new GMDataContext(true));
            MessageTemplate newEntity = entity.Copy(dc as GMDataContextWrapper);
            newEntity.Code = string.Empty;
            return newEntity;
        }

        protected override Form DoGetCopyDetailForm(AbstractDataContextWrapper dc, object entity)
        {
            Guard.ArgumentNotNull(entity, "entity");

            // Only a MessageTemplate is accepted; any other type throws
            // InvalidArgumentTypeException naming the expected and actual types.
            if (entity is MessageTemplate)
            {
                return new MessageGuideDetailForm(entity as MessageTemplate);
            }

            throw new InvalidArgumentTypeException(this.GetType() + ".DoGetCopyDetailForm", "entity", typeof(MessageTemplate), entity.GetType());
        }

        protected sealed override bool DoDeleteEntityWithIntPrimaryKey(int id)
        {
            // Reports success whenever the DAO call returns without throwing.
            MessageTemplateDAO.Delete(id);
            return true;
        }

        protected sealed override string FormName
        {
            get { return "Messaging Guides"; }
        }

        protected override object GridDataSource
        {
            get { return MessageTemplateList.GetList(); }
        }

        /// <summary>
        /// Each permission hook returns the matching Constants.MessageGuide operation.
        /// </summary>
        protected sealed override CheckAccessHelper.Operation Operation_Retrieve
        {
            get { return Constants.MessageGuide.Operation.Retrive; }
        }

        protected sealed override CheckAccessHelper.Operation Operation_Create
        {
            get { return Constants.MessageGuide.Operation.Create; }
        }

        protected sealed override CheckAccessHelper.Operation Operation_Update
        {
            get { return Constants.MessageGuide.Operation.Update; }
        }

        protected sealed override CheckAccessHelper.Operation Operation_Delete
        {
            get { return Constants.MessageGuide.Operation.Delete; }
        }

        protected sealed override void IAuditPrint(string id)
        {
            // The id is not used; the audit print covers the MessageTemplate type as a whole.
            PrintReportHelper.AuditPrint(typeof(MessageTemplate));
        }

        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private BandedGridColumn colID;
        private BandedGridColumn colCode;
        private GridBand gbDefault;
        protected BandedGridColumn colFrom;
        private BandedGridColumn colSubject;
        protected BandedGridColumn colSentDate;
        protected BandedGridColumn colTo;
        protected BandedGridColumn colEntity;
        private BandedGridColumn colPriorityName;
        protected override void Dispose(bool disposing)
        {
        if (disposing && (components != null))
        {
        components.Dispose();
        }
        base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is non-editable, shows an auto-filter row and footer, and hides its single
        /// band. ID is bound but hidden, and the SentOn column groups and filters by date.
        /// </summary>
        private void InitializeComponent()
        {
            this.colID = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCode = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gbDefault = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colFrom = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSentDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colTo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colEntity = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colPriorityName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colSubject = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // grvMain
            // 
            this.grvMain.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gbDefault});
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colID,
            this.colCode,
            this.colSubject,
            this.colFrom,
            this.colSentDate,
            this.colTo,
            this.colEntity,
            this.colPriorityName});
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsFilter.UseNewCustomFilterDialog = true;
            this.grvMain.OptionsView.ShowAutoFilterRow = true;
            this.grvMain.OptionsView.ShowBands = false;
            this.grvMain.OptionsView.ShowFooter = true;
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.Visible = false;
            // 
            // colCode
            // 
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.Width = 120;
            // 
            // gbDefault
            // 
            this.gbDefault.Caption = "Default";
            this.gbDefault.Columns.Add(this.colID);
            this.gbDefault.Columns.Add(this.colCode);
            this.gbDefault.Columns.Add(this.colSubject);
            this.gbDefault.Columns.Add(this.colFrom);
            this.gbDefault.Columns.Add(this.colTo);
            this.gbDefault.Columns.Add(this.colSentDate);
            this.gbDefault.Columns.Add(this.colPriorityName);
            this.gbDefault.Columns.Add(this.colEntity);
            this.gbDefault.Name = "gbDefault";
            this.gbDefault.Width = 621;
            // 
            // colFrom
            // 
            this.colFrom.Caption = "From";
            this.colFrom.FieldName = "From";
            this.colFrom.Name = "colFrom";
            this.colFrom.Visible = true;
            // 
            // colSentDate
            // 
            this.colSentDate.Caption = "SentOn";
            this.colSentDate.FieldName = "SentOn";
            this.colSentDate.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.Date;
            this.colSentDate.Name = "colSentDate";
            this.colSentDate.OptionsColumn.AllowFocus = false;
            this.colSentDate.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Date;
            this.colSentDate.Visible = true;
            this.colSentDate.Width = 100;
            // 
            // colTo
            // 
            this.colTo.Caption = "To";
            this.colTo.FieldName = "To";
            this.colTo.Name = "colTo";
            this.colTo.Visible = true;
            // 
            // colEntity
            // 
            this.colEntity.Caption = "EntityName";
            this.colEntity.FieldName = "EntityName";
            this.colEntity.Name = "colEntity";
            this.colEntity.Visible = true;
            // 
            // colPriorityName
            // 
            this.colPriorityName.Caption = "Priority";
            this.colPriorityName.FieldName = "PriorityName";
            this.colPriorityName.Name = "colPriorityName";
            this.colPriorityName.Visible = true;
            // 
            // colSubject
            // 
            this.colSubject.Caption = "Subject";
            this.colSubject.FieldName = "Subject";
            this.colSubject.Name = "colSubject";
            this.colSubject.Visible = true;
            this.colSubject.Width = 250;
            // 
            // MessageTemplateListForm
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1019, 433);
            this.Name = "MessageTemplateListForm";
            this.Text = "Messaging Guides";
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
