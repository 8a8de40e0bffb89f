/*
 * A dialog for picking message recipients from a grid and adding them to the To, Cc and Bcc boxes.
 * The constructor fills the boxes, and the caller reads them back through the To, Cc and Bcc
 * properties. DoInit_Common tags the buttons and check boxes, then loads the grid using the data
 * context made in DoInit_Fields. The type check boxes filter the grid. Each address button, or a
 * double-click on a row, adds the focused row to a box. Validation needs at least one box to be
 * non-blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.GeneralModules.DataAccess;
using WinApp.Objects;
using WinApp.UICommon;
using Recipient = WinApp.GeneralModules.Modules.MessageManagement.Recipient;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public sealed class SelectRecipientDialog : OKCancelDialog
    {
		#region Private fields...

		private IGMDataContextWrapper _dc;
		/// <summary>
		/// The address button pressed last. A grid double-click reuses it, and while it is null the
		/// To box is used.
		/// </summary>
		private SimpleButton btn;
		private IContainer components;
		private BaseGrid grdMain;
		private BaseGridView grvMain;
		private TextEdit txtBcc;
        private TextEdit txtCc;
		private SimpleButton btnBcc;
		private SimpleButton btnCc;
        private TextEdit txtTo;
        private SimpleButton btnTo;
		private GridColumn colGroupID;
		private GridColumn colType;
        private GridColumn colName;
		private GridColumn colUserID;
		private CheckEdit chkUser;
		private CheckEdit chkAll;
		private CheckEdit chkUserGroup;
		private CheckEdit chkPatientDirect;
		private CheckEdit chkProviderDirect;

		#endregion

        #region UI Logic

        public string To { get { return txtTo.Text; } private set { txtTo.Text = value; } }
        public string Cc { get { return txtCc.Text; } private set { txtCc.Text = value; } }
        public string Bcc { get { return txtBcc.Text; } private set { txtBcc.Text = value; } }

        private SelectRecipientDialog()
        {
            InitializeComponent();
            // A double-click adds the clicked row through the same path as an address button.
            this.grvMain.NewDoubleClick += this.GridView_DoubleClick;
        }

        public SelectRecipientDialog(string to, string cc, string bcc)
            : this()
        {
            this.To = to;
            this.Cc = cc;
            this.Bcc = bcc;
        }
        
        private void GridView_DoubleClick(object sender, IDNameCodeEntity entity)
        {
            this.btnChooseReceivers_Click(this.btn, null);
        }

        protected override void DoInit_Fields()
		{
			this._dc = L.Get<IGMDataContextWrapperFactory>().Create(true);
		}

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            // btnChooseReceivers_Click compares these tags as strings, and any tag other than "To"
            // or "Cc" goes to Bcc.
            this.btnTo.Tag = "To";
            this.btnCc.Tag = "Cc";
            this.btnBcc.Tag = "Bcc";
            // A null tag makes chk_CheckedChanged clear the grid filter.
            this.chkAll.Tag = null;
            // The other tags are turned into the text of the grid filter.
            this.chkUser.Tag = RecipientType.User;
            this.chkUserGroup.Tag = RecipientType.UserGroup;
            this.chkPatientDirect.Tag = RecipientType.PatientDirect;
            this.chkProviderDirect.Tag = RecipientType.ProviderDirect;
            this.OKCancelPanel.ApplyButtonVisible = false;
            this.OKCancelPanel.ApplyNewButtonVisible = false;
            this.BindGrid();
        }

        private void BindGrid()
        {
            // BindGrid needs _dc, so DoInit_Fields must have run first.
            List<Recipient> list =  NewMessageDialogData.CreateInstance(_dc).GetAllRecipients();
            this.grdMain.DataSource = list;
            // chkUser is checked in the designer before its CheckedChanged handler is attached, so
            // its filter has to be applied here by hand.
            chk_CheckedChanged(this.chkUser, null);
        }

        private void btnChooseReceivers_Click(object sender, EventArgs e)
        {
            // On a double-click the sender is this.btn itself, so the last box stays the target.
            this.btn = sender as SimpleButton;
            if (this.btn == null)
            {
                this.btn = this.btnTo;
            }
            TextEdit dest = null;
            string s = this.btn.Tag.ToString();
            if (s == "To")
            {
                dest = this.txtTo;
            }
            else if (s == "Cc")
            {
                dest = this.txtCc;
            }
            else
            {
                dest = this.txtBcc;
            }
            object row = this.grvMain.GetFocusedRow();
            // Nothing happens when no row is focused or the focused row is not a Recipient.
            if(row is Recipient == false)
                return;
            Recipient recipient = row as Recipient;
            // Person-type rows set the text if the box is blank, or else are appended by
            // MessageHelper.AddRecipient. UserGroup rows are added by EntityID. Any other type is
            // ignored.
            if (recipient.Type == RecipientType.User
                || recipient.Type == RecipientType.PatientDirect
                || recipient.Type == RecipientType.ProviderDirect
                || recipient.Type == RecipientType.ReferringPhysicianDirect)
                if (StringHelper.IsBlank(dest.Text))
                    dest.Text = recipient.Name;
                else
                    MessageHelper.AddRecipient(dest, recipient.Name);
            else if (recipient.Type == RecipientType.UserGroup)
                MessageHelper.AddGroupRecipient(dest, recipient.EntityID);

        }

        private void txtReceiver_Click(object sender, EventArgs e)
        {
            // Clicking a box passes that box to MessageHelper.SelectRecipient.
            MessageHelper.SelectRecipient(sender as TextEdit);
        }

        protected override bool DoValidation(out string errorText)
        {
            // Blank To, Cc and Bcc fail here, and the base check runs only when at least one box
            // has a name.
            if (StringHelper.IsBlank(this.To) && StringHelper.IsBlank(this.Cc) && StringHelper.IsBlank(this.Bcc))
            {
                errorText = "There must be at least one name in the To, Cc or Bcc box.";
                return false;
            }
            return base.DoValidation(out errorText);
        }

        private void grvMain_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = (GridView)sender;
            // Handles below zero are not data rows, so only real rows are styled.
            if (e.RowHandle < 0) return;
            if (!view.IsDataRow(e.RowHandle)) return;
            var type = view.GetRowCellValue(e.RowHandle, view.Columns["Type"]);
            // Comparing string forms makes this work whether the cell holds the enum or its name.
            // User group rows are shown in bold.
            if (type.ToString() == RecipientType.UserGroup.ToString())
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
        }
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit che = (CheckEdit)sender;
            // All the check boxes share a radio group, so this fires for the one being unchecked
            // too. Only the newly checked box sets the filter. For example, chkUserGroup gives
            // "[Type]='UserGroup'", while ProviderDirect also matches ReferringPhysicianDirect.
            if (che.Checked)
                if (che.Tag == null)
                    this.grvMain.ActiveFilterString = null;
                else if (che.Tag.ToString() == RecipientType.ProviderDirect.ToString())
                    this.grvMain.ActiveFilterString = "[Type]='ProviderDirect' or [Type]='ReferringPhysicianDirect'";
                else
                    this.grvMain.ActiveFilterString = "[Type]='" + che.Tag?.ToString() + "'";
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Only the Name column is visible, and it is sorted ascending. The grid is read-only and
		/// has an auto-filter row.
		/// </summary>
		private void InitializeComponent()
		{
			this.grdMain = new BaseGrid();
			this.grvMain = new BaseGridView();
			this.colType = new GridColumn();
			this.colGroupID = new GridColumn();
			this.colUserID = new GridColumn();
			this.colName = new GridColumn();
			this.txtBcc = new TextEdit();
			this.txtCc = new TextEdit();
			this.btnBcc = new SimpleButton();
			this.btnCc = new SimpleButton();
			this.txtTo = new TextEdit();
			this.btnTo = new SimpleButton();
			this.chkUser = new CheckEdit();
			this.chkAll = new CheckEdit();
			this.chkUserGroup = new CheckEdit();
			this.chkPatientDirect = new CheckEdit();
			this.chkProviderDirect = new CheckEdit();
			((ISupportInitialize)(this.pnlOkCancel)).BeginInit();
			this.pnlOkCancel.SuspendLayout();
			((ISupportInitialize)(this.grdMain)).BeginInit();
			((ISupportInitialize)(this.grvMain)).BeginInit();
			((ISupportInitialize)(this.txtBcc.Properties)).BeginInit();
			((ISupportInitialize)(this.txtCc.Properties)).BeginInit();
			((ISupportInitialize)(this.txtTo.Properties)).BeginInit();
			((ISupportInitialize)(this.chkUser.Properties)).BeginInit();
			((ISupportInitialize)(this.chkAll.Properties)).BeginInit();
			((ISupportInitialize)(this.chkUserGroup.Properties)).BeginInit();
			((ISupportInitialize)(this.chkPatientDirect.Properties)).BeginInit();
			((ISupportInitialize)(this.chkProviderDirect.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlOkCancel
			// 
			this.pnlOkCancel.ApplyButton.Location = new Point(412, 7);
			this.pnlOkCancel.ApplyButton.Margin = new Padding(5);
			this.pnlOkCancel.ApplyButton.ToolTip = "F2";
			this.pnlOkCancel.ApplyButtonVisible = true;
			this.pnlOkCancel.ApplyNewButton.Location = new Point(304, 7);
			this.pnlOkCancel.ApplyNewButton.Margin = new Padding(5);
			this.pnlOkCancel.ApplyNewButtonVisible = true;
			this.pnlOkCancel.CancelButton.Location = new Point(628, 7);
			this.pnlOkCancel.CancelButton.Margin = new Padding(5);
			this.pnlOkCancel.Location = new Point(0, 366);
			this.pnlOkCancel.Margin = new Padding(5);
			this.pnlOkCancel.OkButton.Location = new Point(520, 7);
			this.pnlOkCancel.OkButton.Margin = new Padding(5);
			this.pnlOkCancel.OkButton.ToolTip = "F3";
			this.pnlOkCancel.Size = new Size(735, 43);
			// 
			// grdMain
			// 
			this.grdMain.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			// 
			// grdMain.EmbeddedNavigator
			// 
			this.grdMain.EmbeddedNavigator.Margin = new Padding(4);
			this.grdMain.IsLayoutToBeSaved = false;
			this.grdMain.Location = new Point(5, 35);
			this.grdMain.MainView = this.grvMain;
			this.grdMain.Margin = new Padding(4);
			this.grdMain.Name = "grdMain";
			this.grdMain.Size = new Size(725, 226);
			this.grdMain.TabIndex = 3;
			this.grdMain.ViewCollection.AddRange(new BaseView[] {
            this.grvMain});
			// 
			// grvMain
			// 
			this.grvMain.Columns.AddRange(new GridColumn[] {
            this.colType,
            this.colGroupID,
            this.colUserID,
            this.colName});
			this.grvMain.DetailHeight = 458;
			this.grvMain.FixedLineWidth = 3;
			this.grvMain.GridControl = this.grdMain;
			this.grvMain.Name = "grvMain";
			this.grvMain.OptionsBehavior.Editable = false;
			this.grvMain.OptionsBehavior.ReadOnly = true;
			this.grvMain.OptionsView.ShowAutoFilterRow = true;
			this.grvMain.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
			this.grvMain.OptionsView.ShowGroupPanel = false;
			this.grvMain.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colName, ColumnSortOrder.Ascending)});
			this.grvMain.RowCellStyle += new RowCellStyleEventHandler(this.grvMain_RowCellStyle);
			// 
			// colType
			// 
			this.colType.Caption = "Type";
			this.colType.FieldName = "Type";
			this.colType.MinWidth = 27;
			this.colType.Name = "colType";
			this.colType.Width = 100;
			// 
			// colGroupID
			// 
			this.colGroupID.Caption = "Group ID";
			this.colGroupID.FieldName = "GroupID";
			this.colGroupID.MinWidth = 27;
			this.colGroupID.Name = "colGroupID";
			this.colGroupID.Width = 100;
            // 
            // colUserID
            // 
            this.colUserID.Caption = "User ID";
            this.colUserID.FieldName = "UserID";
            this.colUserID.MinWidth = 27;
            this.colUserID.Name = "colUserID";
            this.colUserID.Width = 100;
			// 
			// colName
			// 
			this.colName.Caption = "Name";
			this.colName.FieldName = "Name";
			this.colName.MinWidth = 27;
			this.colName.Name = "colName";
			this.colName.Visible = true;
			this.colName.VisibleIndex = 0;
			this.colName.Width = 100;
			// 
			// txtBcc
			// 
			this.txtBcc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtBcc.Location = new Point(77, 337);
			this.txtBcc.Margin = new Padding(4);
			this.txtBcc.Name = "txtBcc";
			this.txtBcc.Size = new Size(653, 24);
			this.txtBcc.TabIndex = 9;
			this.txtBcc.Click += new EventHandler(this.txtReceiver_Click);
			// 
			// txtCc
			// 
			this.txtCc.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
			this.txtCc.Location = new Point(77, 303);
			this.txtCc.Margin = new Padding(4);
			this.txtCc.Name = "txtCc";
			this.txtCc.Size = new Size(653, 24);
			this.txtCc.TabIndex = 7;
			this.txtCc.Click += new EventHandler(this.txtReceiver_Click);
			// 
			// btnBcc
			// 
			this.btnBcc.Location = new Point(5, 337);
			this.btnBcc.Margin = new Padding(4);
			this.btnBcc.Name = "btnBcc";
			this.btnBcc.Size = new Size(56, 26);
			this.btnBcc.TabIndex = 8;
			this.btnBcc.Text = "&Bcc ->";
			this.btnBcc.Click += new EventHandler(this.btnChooseReceivers_Click);
			// 
            // btnCc
            // 
            this.btnCc.Location = new Point(5, 303);
            this.btnCc.Margin = new Padding(4);
            this.btnCc.Name = "btnCc";
			this.btnCc.Size = new Size(56, 26);
			this.btnCc.TabIndex = 6;
            this.btnCc.Text = "&Cc ->";
			this.btnCc.Click += new EventHandler(this.btnChooseReceivers_Click);
			// 
            // txtTo
			// 
			this.txtTo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.txtTo.Location = new Point(77, 269);
            this.txtTo.Margin = new Padding(4);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new Size(653, 24);
            this.txtTo.TabIndex = 5;
            this.txtTo.Click += new EventHandler(this.txtReceiver_Click);
            // 
            // btnTo
			// 
			this.btnTo.Location = new Point(5, 269);
			this.btnTo.Margin = new Padding(4);
			this.btnTo.Name = "btnTo";
			this.btnTo.Size = new Size(57, 26);
			this.btnTo.TabIndex = 4;
			this.btnTo.Text = "T&o ->";
			this.btnTo.Click += new EventHandler(this.btnChooseReceivers_Click);
			// 
			// chkUser
			// 
			this.chkUser.EditValue = true;
			this.chkUser.Location = new Point(75, 4);
			this.chkUser.Margin = new Padding(4);
			this.chkUser.Name = "chkUser";
			this.chkUser.Properties.Caption = "User";
			this.chkUser.Properties.CheckStyle = CheckStyles.UserDefined;
			this.chkUser.Properties.RadioGroupIndex = 0;
			this.chkUser.Size = new Size(73, 22);
			this.chkUser.TabIndex = 1;
			this.chkUser.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
			// 
			// chkAll
			// 
			this.chkAll.Location = new Point(3, 4);
			this.chkAll.Margin = new Padding(4);
			this.chkAll.Name = "chkAll";
			this.chkAll.Properties.Caption = "All";
			this.chkAll.Properties.CheckStyle = CheckStyles.UserDefined;
			this.chkAll.Properties.RadioGroupIndex = 0;
			this.chkAll.Size = new Size(60, 22);
			this.chkAll.TabIndex = 0;
			this.chkAll.TabStop = false;
			this.chkAll.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
			// 
			// chkUserGroup
			// 
			this.chkUserGroup.Location = new Point(156, 4);
			this.chkUserGroup.Margin = new Padding(4);
			this.chkUserGroup.Name = "chkUserGroup";
			this.chkUserGroup.Properties.Caption = "User Group";
			this.chkUserGroup.Properties.CheckStyle = CheckStyles.UserDefined;
			this.chkUserGroup.Properties.RadioGroupIndex = 0;
			this.chkUserGroup.Size = new Size(100, 22);
			this.chkUserGroup.TabIndex = 2;
			this.chkUserGroup.TabStop = false;
			this.chkUserGroup.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
			// 
			// chkPatientDirect
			// 
			this.chkPatientDirect.Location = new Point(279, 4);
			this.chkPatientDirect.Margin = new Padding(4);
			this.chkPatientDirect.Name = "chkPatientDirect";
			this.chkPatientDirect.Properties.Caption = "Patient Direct";
			this.chkPatientDirect.Properties.CheckStyle = CheckStyles.UserDefined;
			this.chkPatientDirect.Properties.RadioGroupIndex = 0;
			this.chkPatientDirect.Size = new Size(139, 22);
			this.chkPatientDirect.TabIndex = 82;
			this.chkPatientDirect.TabStop = false;
			this.chkPatientDirect.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
			// 
			// chkProviderDirect
			// 
			this.chkProviderDirect.Location = new Point(425, 4);
			this.chkProviderDirect.Margin = new Padding(4);
			this.chkProviderDirect.Name = "chkProviderDirect";
			this.chkProviderDirect.Properties.Caption = "Provider Direct";
			this.chkProviderDirect.Properties.CheckStyle = CheckStyles.UserDefined;
			this.chkProviderDirect.Properties.RadioGroupIndex = 0;
			this.chkProviderDirect.Size = new Size(139, 22);
			this.chkProviderDirect.TabIndex = 83;
			this.chkProviderDirect.TabStop = false;
			this.chkProviderDirect.CheckedChanged += new EventHandler(this.chk_CheckedChanged);
			// 
			// SelectRecipientDialog
			// 
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new SizeF(8F, 17F);
			this.ClientSize = new Size(735, 409);
			this.Controls.Add(this.chkProviderDirect);
			this.Controls.Add(this.chkPatientDirect);
			this.Controls.Add(this.chkUserGroup);
			this.Controls.Add(this.chkAll);
			this.Controls.Add(this.chkUser);
			this.Controls.Add(this.txtBcc);
			this.Controls.Add(this.txtCc);
			this.Controls.Add(this.btnBcc);
			this.Controls.Add(this.btnCc);
            this.Controls.Add(this.txtTo);
            this.Controls.Add(this.btnTo);
			this.Controls.Add(this.grdMain);
			this.Margin = new Padding(9);
			this.Name = "SelectRecipientDialog";
			this.Text = "Select Recipient";
			this.Controls.SetChildIndex(this.pnlOkCancel, 0);
			this.Controls.SetChildIndex(this.grdMain, 0);
			this.Controls.SetChildIndex(this.btnTo, 0);
			this.Controls.SetChildIndex(this.txtTo, 0);
			this.Controls.SetChildIndex(this.btnCc, 0);
			this.Controls.SetChildIndex(this.btnBcc, 0);
			this.Controls.SetChildIndex(this.txtCc, 0);
			this.Controls.SetChildIndex(this.txtBcc, 0);
			this.Controls.SetChildIndex(this.chkUser, 0);
			this.Controls.SetChildIndex(this.chkAll, 0);
			this.Controls.SetChildIndex(this.chkUserGroup, 0);
			this.Controls.SetChildIndex(this.chkPatientDirect, 0);
			this.Controls.SetChildIndex(this.chkProviderDirect, 0);
			((ISupportInitialize)(this.pnlOkCancel)).EndInit();
			this.pnlOkCancel.ResumeLayout(false);
			((ISupportInitialize)(this.grdMain)).EndInit();
			((ISupportInitialize)(this.grvMain)).EndInit();
			((ISupportInitialize)(this.txtBcc.Properties)).EndInit();
			((ISupportInitialize)(this.txtCc.Properties)).EndInit();
			((ISupportInitialize)(this.txtTo.Properties)).EndInit();
			((ISupportInitialize)(this.chkUser.Properties)).EndInit();
			((ISupportInitialize)(this.chkAll.Properties)).EndInit();
			((ISupportInitialize)(this.chkUserGroup.Properties)).EndInit();
			((ISupportInitialize)(this.chkPatientDirect.Properties)).EndInit();
			((ISupportInitialize)(this.chkProviderDirect.Properties)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion
    }
}
