/*
 * An OK/Cancel dialog for editing the list of schedule statuses in a grid. DoInit_Fields creates
 * one data context. DoLoadData uses it to fetch the list, the Remove button handler to check
 * attachments, and DoSave to save. Each row must have a non-blank, length-limited, unique name
 * before it leaves edit, and the stored HTML color string is shown through an unbound color-editor
 * column.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.Forms;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using System.Drawing;
using WinApp.Editors;
using WinApp.Editors.DXUtil.Extensions;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public class ScheduleStatusDialog : OKCancelDialog
    {
        /// <summary>
        /// Returns true to the base dialog's closing logic instead of the inherited value.
        /// </summary>
        protected override bool IgnoreCheckingChangedOnClosing { get { return true; } }
        private GMDataContextWrapper _dc;
        #region Construct & Destructor

        public ScheduleStatusDialog()
        {
            InitializeComponent();

            // The designer leaves the view non-editable and read-only; this call comes after
            // InitializeComponent, so it runs after those designer settings.
            grvMain.SetEditable(true);
        }
        #endregion

        #region Override bases
        protected override void Permission()
        {
            var isAddable = App.CheckAccess(CheckAccessHelper.Operation.AMScheduleStatusAdd);
            var isEditable = App.CheckAccess(CheckAccessHelper.Operation.AMScheduleStatusEdit);
            var isDeletable = App.CheckAccess(CheckAccessHelper.Operation.AMScheduleStatusDelete);

            // OK and Apply are enabled if the user holds any one of the add, edit or delete
            // rights.
            OKCancelPanel.OkButton.Enabled = isAddable || isEditable || isDeletable;
            OKCancelPanel.ApplyButton.Enabled = isAddable || isEditable || isDeletable;

            // The arguments are passed as add, delete, edit, which is not the order the three
            // rights are read in above.
            grvMain.SetPermission<ScheduleStatus>(isAddable, isDeletable, isEditable);
        }

        protected override void DoInit_Fields()
        {
            // This one context is shared by loading, the attachment check on Remove and saving;
            // DoSave passes no rows, only this context.
            _dc = new GMDataContextWrapper(new GMDataContext(true));

            // Hides the Apply New button that the designer makes visible.
            OKCancelPanel.ApplyNewButtonVisible = false;
        }

        protected override void DoLoadData()
        {
            // The grid binds to the list fetched through _dc, and the rows the user edits are the
            // objects in that list.
            grdMain.DataSource = ScheduleStatusDAO.GetList(_dc);

            base.DoLoadData();
        }

        private void grv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // With NoAction the grid shows no message box for an invalid row, so the column error
            // set in ValidateRow is the only feedback.
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void grvMain_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var view = sender as GridView;
            var row = view.GetRow(e.RowHandle) as ScheduleStatus;

            #region Check user's input

            //--Check Name
            if (StringHelper.IsBlank(row.Name))
            {
                view.SetColumnError(view.Columns["Name"], "Please enter the name!");
                e.Valid = false;
                return;
            }

            //--Check Name Length
            var colLength = DynamicPropertyHelper.GetColumnLength<ScheduleStatus>(s => s.Name);
            // The name must be no longer than the mapped column length; with a length of 50, a
            // 51-character name fails.
            if (row.Name.Length > colLength)
            {
                view.SetColumnError(view.Columns["Name"], "The length should be less than " + colLength + "!");
                e.Valid = false;
                return;
            }

            //--Check has dupplicate name in the list
            var newName = row.Name;
            // Walks every visible row index and maps it to a row handle; negative handles (group
            // rows) and the row being validated are skipped.
            for (var i = 0; i <= view.RowCount - 1; i++)
            {
                var curRowHandle = view.GetVisibleRowHandle(i);
                if (curRowHandle >= 0 && curRowHandle != e.RowHandle)
                {
                    var tmpRow = view.GetRow(curRowHandle) as ScheduleStatus;
                    if (tmpRow != null)
                    {
                        // Plain string equality is case-sensitive, so "Done" and "done" are not
                        // counted as duplicates.
                        if (newName == tmpRow.Name)
                        {
                            view.SetColumnError(view.Columns["Name"], "The Status already existed. Please enter another name.");
                            e.Valid = false;
                            return;
                        }
                    }
                }
            }
            #endregion
            // Clears any earlier error on the Name column once every check passes.
            view.SetColumnError(view.Columns["Name"], string.Empty);
        }

        private void grdMain_EmbeddedNavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button == grdMain.EmbeddedNavigator.Buttons.Remove)
            {
                // Nothing is checked for the new-item row, so removing it goes ahead.
                if (!grvMain.IsNewItemRow(grvMain.FocusedRowHandle))
                {
                    var status = grvMain.GetRow(grvMain.FocusedRowHandle) as ScheduleStatus;
                    if (status != null)
                    {
                        // ID 0 means the row was never saved, so no attachment check is needed and
                        // removal goes ahead.
                        if (status.ID == 0)
                        {
                            return;
                        }
                        if (status.HasAttached(_dc))
                        {
                            // Handled stops the grid from removing the row, and the exception then
                            // carries the status name and ID to the caller.
                            e.Handled = true;
                            throw new DeleteAttachedEntityException(status.Name, status.ID, "");
                        }
                    }
                }
            }
        }

        protected override OperationResult DoSave(object data = null)
        {
            // Returns Success whenever SaveOrUpdate returns; any exception it throws propagates to
            // the caller.
            ScheduleStatusDAO.Instance.SaveOrUpdate(_dc);

            return OperationResult.Success;
        }
        #endregion //end of overridden methods

        #region Events

        private void grvMain_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Handles only the unbound color column; other unbound requests are left untouched.
            if (e.Column.FieldName != colUnboundColor.FieldName)
            {
                return;
            }
            var row = e.Row as ScheduleStatus;
            if (row == null)
            {
                return;
            }
            if (e.IsGetData)
            {
                // A null or empty stored string shows as Color.Empty; "#102030" shows as the color
                // with red 16, green 32 and blue 48.
                e.Value = string.IsNullOrEmpty(row.Color) ? Color.Empty : ColorTranslator.FromHtml(row.Color);
            }
            else
            {
                // Edits write back as an HTML string, so the bound Color column and the database
                // value change through this setter.
                row.Color = ToHtmlColor(e.Value);
            }
        }
        private static string ToHtmlColor(object val)
        {
            // Null stays null. Known colors become their names, such as "Red", and other colors
            // become "#RRGGBB", so alpha is lost: Color.FromArgb(128, 16, 32, 48) becomes
            // "#102030".
            return val == null ? null : ColorTranslator.ToHtml((Color)val);
        }
        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private BaseGrid grdMain;
        private BaseGridView grvMain;
        private GridColumn colID;
        private GridColumn colName;
        private GridColumn colColor;
        private GridColumn colUnboundColor;
        private RepositoryItemColorEdit ceColor;
        private GridColumn colShowRooms;
        private RepositoryItemCheckEdit riceShowRooms;
        private GridColumn colStartNewClinicalEncounter;
        private RepositoryItemCheckEdit riStartNewClinicalEncounter;

        /// <summary>
        /// Disposes designer components only on an explicit dispose, then lets the base dialog
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            grdMain = new BaseGrid();
            grvMain = new BaseGridView();
            colID = new GridColumn();
            colName = new GridColumn();
            colShowRooms = new GridColumn();
            riceShowRooms = new RepositoryItemCheckEdit();
            colStartNewClinicalEncounter = new GridColumn();
            riStartNewClinicalEncounter = new RepositoryItemCheckEdit();
            colColor = new GridColumn();
            colUnboundColor = new GridColumn();
            ceColor = new RepositoryItemColorEdit();
            ((ISupportInitialize)(pnlOkCancel)).BeginInit();
            pnlOkCancel.SuspendLayout();
            ((ISupportInitialize)(grdMain)).BeginInit();
            ((ISupportInitialize)(grvMain)).BeginInit();
            ((ISupportInitialize)(riceShowRooms)).BeginInit();
            ((ISupportInitialize)(riStartNewClinicalEncounter)).BeginInit();
            ((ISupportInitialize)(ceColor)).BeginInit();
            SuspendLayout();
            // 
            // pnlOkCancel
            // 
            pnlOkCancel.ApplyButton.Location = new Point(698, 7);
            pnlOkCancel.ApplyButton.ToolTip = "F2";
            pnlOkCancel.ApplyButtonVisible = true;
            pnlOkCancel.ApplyNewButton.Location = new Point(590, 7);
            pnlOkCancel.ApplyNewButtonVisible = true;
            pnlOkCancel.CancelButton.Location = new Point(914, 7);
            pnlOkCancel.Location = new Point(0, 430);
            pnlOkCancel.OkButton.Location = new Point(806, 7);
            pnlOkCancel.OkButton.ToolTip = "F3";
            pnlOkCancel.Size = new Size(1020, 43);
            // 
            // grdMain
            // 
            grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdMain.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            grdMain.EmbeddedNavigator.Buttons.Edit.Visible = false;
            grdMain.EmbeddedNavigator.Buttons.First.Enabled = false;
            grdMain.EmbeddedNavigator.Buttons.First.Visible = false;
            grdMain.EmbeddedNavigator.Buttons.Last.Enabled = false;
            grdMain.EmbeddedNavigator.Buttons.Last.Visible = false;
            grdMain.EmbeddedNavigator.Buttons.Next.Enabled = false;
            grdMain.EmbeddedNavigator.Buttons.Next.Visible = false;
            grdMain.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            grdMain.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            grdMain.EmbeddedNavigator.Buttons.Prev.Enabled = false;
            grdMain.EmbeddedNavigator.Buttons.Prev.Visible = false;
            grdMain.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            grdMain.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            grdMain.EmbeddedNavigator.Margin = new Padding(4);
            grdMain.EmbeddedNavigator.TextLocation = NavigatorButtonsTextLocation.None;
            grdMain.IsLayoutToBeSaved = false;
            grdMain.Location = new Point(0, 0);
            grdMain.MainView = grvMain;
            grdMain.Margin = new Padding(4);
            grdMain.Name = "grdMain";
            grdMain.RepositoryItems.AddRange(new RepositoryItem[] {
            riceShowRooms,
            riStartNewClinicalEncounter});
            grdMain.ShowOnlyPredefinedDetails = true;
            grdMain.Size = new Size(1020, 428);
            grdMain.TabIndex = 0;
            grdMain.UseEmbeddedNavigator = true;
            grdMain.ViewCollection.AddRange(new BaseView[] {
            grvMain});
            grdMain.EmbeddedNavigatorButtonClick += new NavigatorButtonClickEventHandler(grdMain_EmbeddedNavigatorButtonClick);
            // 
            // grvMain
            // 
            grvMain.Columns.AddRange(new GridColumn[] {
            colID,
            colName,
            colShowRooms,
            colStartNewClinicalEncounter,
            colColor,
            colUnboundColor});
            grvMain.DetailHeight = 458;
            grvMain.FixedLineWidth = 3;
            grvMain.GridControl = grdMain;
            grvMain.Name = "grvMain";
            grvMain.OptionsBehavior.Editable = false;
            grvMain.OptionsBehavior.ReadOnly = true;
            grvMain.OptionsDetail.EnableMasterViewMode = false;
            grvMain.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            grvMain.OptionsView.ShowAutoFilterRow = true;
            grvMain.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(colName, ColumnSortOrder.Ascending)});
            grvMain.InvalidRowException += new InvalidRowExceptionEventHandler(grv_InvalidRowException);
            grvMain.ValidateRow += new ValidateRowEventHandler(grvMain_ValidateRow);
            grvMain.CustomUnboundColumnData += new CustomColumnDataEventHandler(grvMain_CustomUnboundColumnData);
            // 
            // colID
            // 
            colID.Caption = "ID";
            colID.FieldName = "ID";
            colID.MinWidth = 27;
            colID.Name = "colID";
            colID.OptionsColumn.AllowEdit = false;
            colID.OptionsColumn.ReadOnly = true;
            colID.Visible = true;
            colID.VisibleIndex = 0;
            colID.Width = 80;
            // 
            // colName
            // 
            colName.Caption = "Name";
            colName.FieldName = "Name";
            colName.MinWidth = 27;
            colName.Name = "colName";
            colName.Visible = true;
            colName.VisibleIndex = 1;
            colName.Width = 396;
            // 
            // colShowRooms
            // 
            colShowRooms.Caption = "Show Rooms?";
            colShowRooms.ColumnEdit = riceShowRooms;
            colShowRooms.FieldName = "IsShowRooms";
            colShowRooms.MinWidth = 25;
            colShowRooms.Name = "colShowRooms";
            colShowRooms.Visible = true;
            colShowRooms.VisibleIndex = 2;
            colShowRooms.Width = 136;
            // 
            // riceShowRooms
            // 
            riceShowRooms.AutoHeight = false;
            riceShowRooms.Name = "riceShowRooms";
            // 
            // colStartNewClinicalEncounter
            // 
            colStartNewClinicalEncounter.Caption = "Start new Clinical Encounter";
            colStartNewClinicalEncounter.ColumnEdit = riStartNewClinicalEncounter;
            colStartNewClinicalEncounter.FieldName = "IsStartNewClinicalEncounter";
            colStartNewClinicalEncounter.MinWidth = 25;
            colStartNewClinicalEncounter.Name = "colStartNewClinicalEncounter";
            colStartNewClinicalEncounter.Visible = true;
            colStartNewClinicalEncounter.VisibleIndex = 3;
            colStartNewClinicalEncounter.Width = 387;
            // 
            // riStartNewClinicalEncounter
            // 
            riStartNewClinicalEncounter.AutoHeight = false;
            riStartNewClinicalEncounter.Name = "riStartNewClinicalEncounter";
            // 
            // colColor
            // 
            colColor.Caption = "Color";
            colColor.FieldName = "Color";
            colColor.Name = "colColor";
            // 
            // colUnboundColor
            // 
            colUnboundColor.Caption = "Color";
            colUnboundColor.ColumnEdit = ceColor;
            colUnboundColor.FieldName = "UnboundColor";
            colUnboundColor.Name = "colUnboundColor";
            colUnboundColor.UnboundType = UnboundColumnType.Object;
            colUnboundColor.Visible = true;
            colUnboundColor.VisibleIndex = 2;
            colUnboundColor.Width = 85;
            // 
            // ceColor
            // 
            ceColor.AutoHeight = false;
            ceColor.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            ceColor.Name = "ceColor";
            // 
            // ScheduleStatusDialog
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(8F, 17F);
            ClientSize = new Size(1020, 473);
            Controls.Add(grdMain);
            Margin = new Padding(9);
            Name = "ScheduleStatusDialog";
            Text = "Schedule Status";
            Controls.SetChildIndex(pnlOkCancel, 0);
            Controls.SetChildIndex(grdMain, 0);
            ((ISupportInitialize)(pnlOkCancel)).EndInit();
            pnlOkCancel.ResumeLayout(false);
            ((ISupportInitialize)(grdMain)).EndInit();
            ((ISupportInitialize)(grvMain)).EndInit();
            ((ISupportInitialize)(riceShowRooms)).EndInit();
            ((ISupportInitialize)(riStartNewClinicalEncounter)).EndInit();
            ((ISupportInitialize)(ceColor)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
