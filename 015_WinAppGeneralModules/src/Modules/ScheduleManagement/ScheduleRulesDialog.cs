/*
 * A dialog for editing one schedule resource: a start and end time for each weekday, three flags,
 * and a grid of black-out dates. The constructor stores the resource and data context.
 * DoInit_Common then copies the resource's values into seven day controls and three check boxes,
 * and binds the grid to the resource's black-out date collection. The panel's own OK button is
 * hidden, and btnSave takes its place. It checks each day in order, writes the edited values back
 * onto the same resource object, and only then calls HandleOkClick. Grid rows are checked for a
 * chosen, unique date, and removing a saved row calls the DAO's Delete at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Popup;

using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.Editors.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Editors;
using WinApp.Editors.DXUtil.Extensions;


namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public class ScheduleRulesDialog : OKCancelDialog
    {
        private IGMDataContextWrapper _dc;
        /// <summary>
        /// Held by reference; SetScheduleResource writes the edited values straight onto its
        /// properties.
        /// </summary>
        private ScheduleResource _schedule;

        public ScheduleRulesDialog(IGMDataContextWrapper dc, ScheduleResource schedule)
        {
            InitializeComponent();

            // The panel's Apply and OK buttons are hidden because btnSave sits in the same panel
            // at nearly the OK button's position. This ensures ValidateRules and
            // SetScheduleResource run before HandleOkClick.
            this.OKCancelPanel.ApplyNewButtonVisible = false;
            this.OKCancelPanel.ApplyButtonVisible = false;
            this.OKCancelPanel.SetOKApplyButtonVisible(false);

            _schedule = schedule;
            _dc = dc;
        }

        protected override void DoLoadData()
        {

        }

        protected override void DoInit_Fields()
        {

        }

        protected override void DoInit_Common()
        {
            mondayRule.SetLable("Monday");
            tuesdayRule.SetLable("Tuesday");
            wednesdayRule.SetLable("Wednesday");
            thursdayRule.SetLable("Thursday");
            fridayRule.SetLable("Friday");
            saturdayRule.SetLable("Saturday");
            sundayRule.SetLable("Sunday");

            mondayRule.SetStartTimeEditTime(_schedule.MondayStartTime);
            tuesdayRule.SetStartTimeEditTime(_schedule.TuesdayStartTime);
            wednesdayRule.SetStartTimeEditTime(_schedule.WednesdayStartTime);
            thursdayRule.SetStartTimeEditTime(_schedule.ThursdayStartTime);
            fridayRule.SetStartTimeEditTime(_schedule.FridayStartTime);
            saturdayRule.SetStartTimeEditTime(_schedule.SaturdayStartTime);
            sundayRule.SetStartTimeEditTime(_schedule.SundayStartTime);

            mondayRule.SetEndTimeEditTime(_schedule.MondayEndTime);
            tuesdayRule.SetEndTimeEditTime(_schedule.TuesdayEndTime);
            wednesdayRule.SetEndTimeEditTime(_schedule.WednesdayEndTime);
            thursdayRule.SetEndTimeEditTime(_schedule.ThursdayEndTime);
            fridayRule.SetEndTimeEditTime(_schedule.FridayEndTime);
            saturdayRule.SetEndTimeEditTime(_schedule.SaturdayEndTime);
            sundayRule.SetEndTimeEditTime(_schedule.SundayEndTime);

            // The grid shows the resource's own black-out date collection, so grid edits act on
            // that collection.
            grdMain.DataSource = _schedule.ScheduleResourceBlackDates;

            // chkActive is captioned "InActive" and maps to Inactive: checked means the resource
            // is inactive.
            chkActive.Checked = _schedule.Inactive;
            chkSendReminders.Checked = _schedule.IsSendReminder;
            chkPublic.Checked = _schedule.IsPublic;

            // The designer leaves grvMain non-editable and read-only. Editing is switched on here
            // so the bottom new-item row and the date editor can be used.
            grvMain.SetEditable(true);
        }

        /// <summary>
        /// Copies every day's start and end time and the three flags back onto _schedule. It does
        /// no checking itself; btnSave_Click calls it only after ValidateRules returns true.
        /// </summary>
        private void SetScheduleResource()
        {
            _schedule.MondayStartTime = mondayRule.GetStartTime();
            _schedule.MondayEndTime = mondayRule.GetEndTime();
            _schedule.TuesdayStartTime = tuesdayRule.GetStartTime();
            _schedule.TuesdayEndTime = tuesdayRule.GetEndTime();
            _schedule.WednesdayStartTime = wednesdayRule.GetStartTime();
            _schedule.WednesdayEndTime = wednesdayRule.GetEndTime();
            _schedule.SaturdayStartTime = saturdayRule.GetStartTime();
            _schedule.SaturdayEndTime = saturdayRule.GetEndTime();
            _schedule.FridayStartTime = fridayRule.GetStartTime();
            _schedule.FridayEndTime = fridayRule.GetEndTime();
            _schedule.ThursdayStartTime = thursdayRule.GetStartTime();
            _schedule.ThursdayEndTime = thursdayRule.GetEndTime();
            _schedule.SundayStartTime = sundayRule.GetStartTime();
            _schedule.SundayEndTime = sundayRule.GetEndTime();

            _schedule.Inactive = chkActive.Checked;
            _schedule.IsSendReminder = chkSendReminders.Checked;
            _schedule.IsPublic = chkPublic.Checked;
        }

        /// <summary>
        /// Returns false at the first day, Monday to Sunday, whose ValidateTime fails; later days
        /// are not checked. For example, if Wednesday fails, ValidateTime is never called for
        /// Thursday through Sunday.
        /// </summary>
        private bool ValidateRules()
        {
            bool valid = true;

            if (!mondayRule.ValidateTime())
            {
                return false;
            }

            if (!tuesdayRule.ValidateTime())
            {
                return false;
            }

            if (!wednesdayRule.ValidateTime())
            {
                return false;
            }

            if (!thursdayRule.ValidateTime())
            {
                return false;
            }

            if (!fridayRule.ValidateTime())
            {
                return false;
            }

            if (!saturdayRule.ValidateTime())
            {
                return false;
            }

            if (!sundayRule.ValidateTime())
            {
                return false;
            }

            return valid;
        }

        /// <summary>
        /// Persists through the black-out date DAO using only the data context. It returns Success
        /// whenever SaveOrUpdate returns without throwing.
        /// </summary>
        protected override OperationResult DoSave(object data = null)
        {
            ScheduleResourceBlackDateDAO.Instance.SaveOrUpdate(_dc);

            return OperationResult.Success;
        }

        /// <summary>
        /// NoAction suppresses the grid's default reaction to an invalid row. The column error set
        /// in grvMain_ValidateRow stays visible, and the row is not committed.
        /// </summary>
        private void grv_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Rejects a row with no date (DateTime.MinValue, the default for an unset DateTime) or a
        /// date already used by another row. Equality compares the full DateTime, so two values on
        /// the same day with different times do not count as duplicates.
        /// </summary>
        private void grvMain_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            GridView view = sender as GridView;

            // Clears errors left from a previous failed attempt, so a corrected row does not keep
            // an old message.
            view.ClearColumnErrors();

            ScheduleResourceBlackDate blackDate = view.GetRow(e.RowHandle) as ScheduleResourceBlackDate;

            if (blackDate.BlackDate == DateTime.MinValue)
            {
                view.SetColumnError(view.Columns["BlackDate"], "Please select a date.");
                e.Valid = false;
            }
            else
            {
                // Walks visible indexes 0 to RowCount − 1 and maps each to a row handle. Negative
                // handles, such as the new-item row, and the row being validated are skipped. The
                // first match sets the error and ends the loop.
                for (int i = 0; i <= view.RowCount - 1; i++)
                {
                    int curRowHandle = view.GetVisibleRowHandle(i);
                    if ((curRowHandle >= 0) && (curRowHandle != e.RowHandle))
                    {
                        ScheduleResourceBlackDate existBlackDate = view.GetRow(curRowHandle) as ScheduleResourceBlackDate;

                        if (existBlackDate != null)
                        {
                            if (blackDate.BlackDate == existBlackDate.BlackDate)
                            {
                                view.SetColumnError(view.Columns["BlackDate"], "The date already existed. Please select another date.");
                                e.Valid = false;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When any day fails validation, the dialog stays open and _schedule is left unchanged;
        /// otherwise the values are written back before the OK handling runs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateRules())
            {
                SetScheduleResource();

                this.HandleOkClick();
            }
        }

        /// <summary>
        /// Remove on the new-item row is ignored, since that row has nothing stored. For an
        /// existing row, the DAO's Delete is called with its ID at click time, apart from the OK
        /// and DoSave path.
        /// </summary>
        private void grdMain_EmbeddedNavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button == grdMain.EmbeddedNavigator.Buttons.Remove)
            {
                if (this.grvMain.IsNewItemRow(this.grvMain.FocusedRowHandle))
                {
                    return;
                }
                else
                {
                    ScheduleResourceBlackDate blackDate = grvMain.GetRow(grvMain.FocusedRowHandle) as ScheduleResourceBlackDate;

                    if (blackDate != null)
                    {
                        ScheduleResourceBlackDateDAO.Delete(_dc, blackDate.ID);
                    }
                }             
            }
        }

        #region Disposed

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, then lets the base form
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.saturdayRule = new WinApp.GeneralModules.Modules.ScheduleManagement.ScheduleRuleDateTimeControl();
            this.mondayRule = new WinApp.GeneralModules.Modules.ScheduleManagement.ScheduleRuleDateTimeControl();
            this.tuesdayRule = new WinApp.GeneralModules.Modules.ScheduleManagement.ScheduleRuleDateTimeControl();
            this.wednesdayRule = new WinApp.GeneralModules.Modules.ScheduleManagement.ScheduleRuleDateTimeControl();
            this.thursdayRule = new WinApp.GeneralModules.Modules.ScheduleManagement.ScheduleRuleDateTimeControl();
            this.fridayRule = new WinApp.GeneralModules.Modules.ScheduleManagement.ScheduleRuleDateTimeControl();
            this.sundayRule = new WinApp.GeneralModules.Modules.ScheduleManagement.ScheduleRuleDateTimeControl();
            this.chkActive = new DevExpress.XtraEditors.CheckEdit();
            this.chkSendReminders = new DevExpress.XtraEditors.CheckEdit();
            this.chkPublic = new DevExpress.XtraEditors.CheckEdit();
            this.baseGridView1 = new WinApp.Editors.Controls.BaseGridView();
            this.grdMain = new WinApp.Editors.Controls.BaseGrid();
            this.grvMain = new WinApp.Editors.Controls.BaseGridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBlackDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colResourceId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendReminders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPublic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(175, 5);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(94, 5);
            this.pnlOkCancel.ApplyNewButton.Visible = true;
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(337, 5);
            this.pnlOkCancel.Controls.Add(this.btnSave);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 495);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(256, 5);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(417, 33);
            this.pnlOkCancel.TabIndex = 1;
            this.pnlOkCancel.Controls.SetChildIndex(this.btnSave, 0);
            // 
            // saturdayRule
            // 
            this.saturdayRule.Location = new System.Drawing.Point(33, 189);
            this.saturdayRule.Name = "saturdayRule";
            this.saturdayRule.Size = new System.Drawing.Size(365, 30);
            this.saturdayRule.TabIndex = 7;
            // 
            // mondayRule
            // 
            this.mondayRule.Location = new System.Drawing.Point(33, 14);
            this.mondayRule.Name = "mondayRule";
            this.mondayRule.Size = new System.Drawing.Size(365, 30);
            this.mondayRule.TabIndex = 2;
            // 
            // tuesdayRule
            // 
            this.tuesdayRule.Location = new System.Drawing.Point(33, 49);
            this.tuesdayRule.Name = "tuesdayRule";
            this.tuesdayRule.Size = new System.Drawing.Size(365, 30);
            this.tuesdayRule.TabIndex = 3;
            // 
            // wednesdayRule
            // 
            this.wednesdayRule.Location = new System.Drawing.Point(33, 84);
            this.wednesdayRule.Name = "wednesdayRule";
            this.wednesdayRule.Size = new System.Drawing.Size(365, 30);
            this.wednesdayRule.TabIndex = 4;
            // 
            // thursdayRule
            // 
            this.thursdayRule.Location = new System.Drawing.Point(33, 119);
            this.thursdayRule.Name = "thursdayRule";
            this.thursdayRule.Size = new System.Drawing.Size(365, 30);
            this.thursdayRule.TabIndex = 5;
            // 
            // fridayRule
            // 
            this.fridayRule.Location = new System.Drawing.Point(33, 154);
            this.fridayRule.Name = "fridayRule";
            this.fridayRule.Size = new System.Drawing.Size(365, 30);
            this.fridayRule.TabIndex = 6;
            // 
            // sundayRule
            // 
            this.sundayRule.Location = new System.Drawing.Point(33, 224);
            this.sundayRule.Name = "sundayRule";
            this.sundayRule.Size = new System.Drawing.Size(365, 30);
            this.sundayRule.TabIndex = 8;
            // 
            // chkActive
            // 
            this.chkActive.Location = new System.Drawing.Point(114, 458);
            this.chkActive.Name = "chkActive";
            this.chkActive.Properties.Caption = "InActive";
            this.chkActive.Size = new System.Drawing.Size(75, 19);
            this.chkActive.TabIndex = 11;
            // 
            // chkSendReminders
            // 
            this.chkSendReminders.Location = new System.Drawing.Point(194, 458);
            this.chkSendReminders.Name = "chkSendReminders";
            this.chkSendReminders.Properties.Caption = "Send Reminders";
            this.chkSendReminders.Size = new System.Drawing.Size(125, 19);
            this.chkSendReminders.TabIndex = 11;
            // 
            // chkPublic
            // 
            this.chkPublic.Location = new System.Drawing.Point(323, 458);
            this.chkPublic.Name = "chkPublic";
            this.chkPublic.Properties.Caption = "Public";
            this.chkPublic.Size = new System.Drawing.Size(75, 19);
            this.chkPublic.TabIndex = 10;
            //
            // baseGridView1
            //
            this.baseGridView1.Name = "baseGridView1";
            this.baseGridView1.OptionsBehavior.Editable = false;
            this.baseGridView1.OptionsBehavior.ReadOnly = true;
            // 
            // grdMain
            // 
            this.grdMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdMain.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Last.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Next.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grdMain.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.None;
            this.grdMain.IsLayoutToBeSaved = false;
            this.grdMain.Location = new System.Drawing.Point(114, 260);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.ShowOnlyPredefinedDetails = true;
            this.grdMain.Size = new System.Drawing.Size(241, 192);
            this.grdMain.TabIndex = 9;
            this.grdMain.UseEmbeddedNavigator = true;
            this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            this.grdMain.EmbeddedNavigatorButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.grdMain_EmbeddedNavigatorButtonClick);
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colBlackDate,
            this.colResourceId});
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvMain.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grvMain.OptionsView.ShowAutoFilterRow = true;
            this.grvMain.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBlackDate, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grvMain.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.grv_InvalidRowException);
            this.grvMain.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grvMain_ValidateRow);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            this.colID.Width = 50;
            // 
            // colBlackDate
            // 
            this.colBlackDate.Caption = "Black Out Date";
            this.colBlackDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.colBlackDate.FieldName = "BlackDate";
            this.colBlackDate.Name = "colBlackDate";
            this.colBlackDate.Visible = true;
            this.colBlackDate.VisibleIndex = 1;
            this.colBlackDate.Width = 200;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // colResourceId
            // 
            this.colResourceId.Caption = "Resource Id";
            this.colResourceId.FieldName = "ScheduleResourceId";
            this.colResourceId.Name = "colResourceId";
            this.colResourceId.OptionsColumn.AllowEdit = false;
            this.colResourceId.OptionsColumn.ReadOnly = true;
            this.colResourceId.Width = 80;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(255, 5);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "OK";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // ScheduleRulesDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 528);
            this.Controls.Add(this.sundayRule);
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.chkPublic);
            this.Controls.Add(this.chkSendReminders);
            this.Controls.Add(this.chkActive);
            this.Controls.Add(this.saturdayRule);
            this.Controls.Add(this.fridayRule);
            this.Controls.Add(this.thursdayRule);
            this.Controls.Add(this.wednesdayRule);
            this.Controls.Add(this.tuesdayRule);
            this.Controls.Add(this.mondayRule);
            this.Name = "ScheduleRulesDialog";
            this.Text = "Schedule Rules";
            this.Controls.SetChildIndex(this.mondayRule, 0);
            this.Controls.SetChildIndex(this.tuesdayRule, 0);
            this.Controls.SetChildIndex(this.wednesdayRule, 0);
            this.Controls.SetChildIndex(this.thursdayRule, 0);
            this.Controls.SetChildIndex(this.fridayRule, 0);
            this.Controls.SetChildIndex(this.saturdayRule, 0);
            this.Controls.SetChildIndex(this.chkActive, 0);
            this.Controls.SetChildIndex(this.chkSendReminders, 0);
            this.Controls.SetChildIndex(this.chkPublic, 0);
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.grdMain, 0);
            this.Controls.SetChildIndex(this.sundayRule, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkActive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendReminders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPublic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.baseGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The seven day controls each supply a label, a start and end time, and their own
        /// ValidateTime check.
        /// </summary>
        private ScheduleRuleDateTimeControl mondayRule;
        private ScheduleRuleDateTimeControl tuesdayRule;
        private ScheduleRuleDateTimeControl wednesdayRule;
        private ScheduleRuleDateTimeControl thursdayRule;
        private ScheduleRuleDateTimeControl fridayRule;
        private ScheduleRuleDateTimeControl saturdayRule;
        private ScheduleRuleDateTimeControl sundayRule;
        private DevExpress.XtraEditors.CheckEdit chkActive;
        private DevExpress.XtraEditors.CheckEdit chkSendReminders;
        private DevExpress.XtraEditors.CheckEdit chkPublic;
        private Editors.Controls.BaseGridView baseGridView1;
        private Editors.Controls.BaseGrid grdMain;
        private Editors.Controls.BaseGridView grvMain;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colBlackDate;
        private DevExpress.XtraGrid.Columns.GridColumn colResourceId;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        /// <summary>
        /// The visible OK button, wired to btnSave_Click.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton btnSave;
    }
}
