/*
 * Edits the list of schedule reasons in an editable grid and saves them through one shared data
 * context. DoInit_Fields creates that context, DoLoadData binds the list read with it, and DoSave
 * writes back through it, so the context must exist before loading, validation or saving. Colors
 * are stored on each reason as HTML strings but edited through an unbound Color column that
 * converts in both directions. Dark colors are removed from the color popup and also rejected when
 * a row is validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.DataHelpers;
using DevExpress.XtraTab;
using WinApp.Editors;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Exceptions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.Objects;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public partial class ScheduleReasonDialog : WinApp.Editors.Forms.OKCancelDialog
    {
        /// <summary>
        /// Shared by loading, validation, delete checks and saving; it stays null until
        /// DoInit_Fields runs.
        /// </summary>
        protected IGMDataContextWrapper _dc = null;

        private System.ComponentModel.IContainer components = null;
        protected WinApp.Editors.Controls.BaseGrid grdMain;
        protected WinApp.Editors.Controls.BaseGridView grvMain;
        private GridColumn colID;
        private GridColumn colName;
        private GridColumn colUnboundColor;
        private RepositoryItemColorEdit ceColor;
        private GridColumn colDuration;
        private RepositoryItemSpinEdit seDuration;
        private GridColumn colDurationUnit;
        private RepositoryItemLookUpEdit lkpDurationUnit;
        private GridColumn colColor;
        private GridColumn colWorkflowMapping;
        private RepositoryItemButtonEdit riWorkflowMapping;
        private GridColumn colValue;
        private WinApp.Editors.Controls.RepositoryItemCurrencyEdit riCurrency;

        /// <summary>
        /// When false, Permission applies no access checks, and the data context factory is created
        /// with false.
        /// </summary>
        private readonly bool _isPermissionAndAudit = true;

        public ScheduleReasonDialog()
        {
            this.InitializeComponent();
            // The designer sets the view to Editable = false and ReadOnly = true, so this call
            // must come after InitializeComponent to turn editing on.
            this.grvMain.SetEditable(true);
        }
        public ScheduleReasonDialog(bool isPermissionAndAudit) : this()
        {
            this._isPermissionAndAudit = isPermissionAndAudit;
        }

        protected override bool IgnoreCheckingChangedOnClosing { get => true; }

        protected override void Permission()
        {
            if (this._isPermissionAndAudit)
            {
                var haveCanView = App.CheckAccess(CheckAccessHelper.Operation.Administration_Schedule_CanView);
                var haveCanInsert = App.CheckAccess(CheckAccessHelper.Operation.Administration_Schedule_CanInsert);
                var haveCanUpdate = App.CheckAccess(CheckAccessHelper.Operation.Administration_Schedule_CanUpdate);

                // OK and Apply are enabled if the user holds any one of the three rights; for
                // example, a view-only user can still press OK.
                this.OKCancelPanel.OkButton.Enabled = this.OKCancelPanel.ApplyButton.Enabled = haveCanView || haveCanUpdate || haveCanInsert;
                this.grvMain.SetPermission<ScheduleRoom>(haveCanView, haveCanUpdate, haveCanInsert);
            }
        }

        protected override void DoInit_Fields()
        {
            this._dc = L.Get<IGMDataContextWrapperFactory>().Create(this._isPermissionAndAudit);
        }

        protected override void DoInit_Common()
        {
            this.OKCancelPanel.ApplyNewButtonVisible = false;
            // Limits the duration spinner to the range from zero to decimal.MaxValue, so negative
            // durations cannot be entered.
            this.seDuration.MaxValue = decimal.MaxValue;
            this.seDuration.MinValue = decimal.Zero;

            // The lookup stores the Code ("H" or "M") in DurationUnit and displays the Name.
            var list = new List<NameCode>
            {
                new NameCode { Name = "Hour(s)", Code = "H" },
                new NameCode { Name = "Minute(s)", Code = "M" }
            };
            this.lkpDurationUnit.BindReDDL(list, "Code", "Name");
        }

        protected override void DoLoadData()
        {
            // The list is read with _dc, so later edits go back through the same context that
            // DoSave uses.
            this.grdMain.DataSource = ScheduleReasonDAO.Instance.GetList(this._dc);

            base.DoLoadData();
        }

        private void grv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // Stops the grid from showing its own error prompt; the column error set in
            // ValidateRow carries the message instead.
            e.ExceptionMode = ExceptionMode.NoAction;
        }
        private void grvMain_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var gridView = sender as GridView;
            // Clears markers left by an earlier failed attempt, so a corrected row does not keep a
            // stale error.
            gridView.ClearColumnErrors();

            var item = gridView.GetRow(e.RowHandle) as ScheduleReason;
            if (item != null)
            {
                try
                {
                    // Any failure from the entity's own validation is shown on the Name column,
                    // and the row stays invalid.
                    item.Validate(this._dc).ThrowException();
                }
                catch (Exception ex)
                {
                    gridView.SetColumnError(colName, ex.Message);
                    e.Valid = false;
                    return;
                }

                // A dark color can still arrive from loaded data, so the row is checked here even
                // though the popup hides these colors.
                if (ScheduleReason.GetDarkColors().Contains(item.GetColor()))
                {
                    gridView.SetColumnError(this.colName, "The black or dark color can't be allowed since you can't see font");
                    e.Valid = false;
                    return;
                }

                // If ExistDuplicateValue reports another row with the same Name, the row is
                // invalid; no column error text is set here.
                var propertyName = DynamicPropertyHelper.GetPropertyName<ScheduleReason>(x => x.Name);
                if (gridView.ExistDuplicateValue<ScheduleReason>(propertyName, e.RowHandle, propertyName))
                {
                    e.Valid = false;
                    return;
                }
            }
        }

        private void grdMain_EmbeddedNavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            // Only the Remove button on a real row is intercepted; the new-item row is left to the
            // navigator.
            if (e.Button == this.grdMain.EmbeddedNavigator.Buttons.Remove && !this.grvMain.IsNewItemRow(this.grvMain.FocusedRowHandle))
            {
                var entity = this.grvMain.GetRow(this.grvMain.FocusedRowHandle) as ScheduleReason;
                // Handled is set before throwing, so the navigator does not remove a row that is
                // still linked.
                if (entity != null && entity.HasAttached(this._dc))
                {
                    e.Handled = true;
                    throw new DeleteAttachedEntityException(entity.Name, entity.ID,"Cannot delete because it is linked.");
                }

                // A row whose ID is 0 is deleted here directly, and the view's HasChanges flag is
                // then cleared.
                if (entity != null && entity.ID == 0)
                {

                    this.grvMain.DeleteRow(this.grvMain.FocusedRowHandle);
                    // Removed here, so the navigator does not remove the next row as well.
                    e.Handled = true;
                    this.grvMain.HasChanges = false;
                }
            }
        }

        protected override OperationResult DoSave(object data = null)
        {
            // Saves everything tracked by _dc; the result is always Success, and exceptions from
            // the DAO propagate to the caller.
            ScheduleReasonDAO.Instance.SaveOrUpdate(this._dc);
            return OperationResult.Success;
        }
        /// <summary>
        /// Bridges the visible color editor and the string Color property: reads use GetColor, and
        /// writes store ColorTranslator.ToHtml, e.g. Color.Red becomes "Red" and an orange of
        /// (255,128,0) becomes "#FF8000"; a null value clears the property.
        /// </summary>
        private void grvMain_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column.FieldName == colUnboundColor.FieldName)
            {
                var reason = e.Row as ScheduleReason;
                if (reason != null)
                {
                    if (e.IsGetData)
                    {
                        e.Value = reason.GetColor();
                    }
                    else
                    {
                        reason.Color = e.Value == null ? null : ColorTranslator.ToHtml((Color)e.Value);
                    }
                }
            }
        }
        private void riWorkflowMapping_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // With no row object focused, there is no reason to map, so the user is warned
            // instead.
            var reason = this.grvMain.GetFocusedRow() as ScheduleReason;
            if (reason == null)
            {
                Messager.ShowWarning(this, "Please enter the name.");
                return;
            }

            using (var dialog = new ScheduleReasonWorkflowMappingDialog(reason))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // On OK, each returned mapping is pointed back at this reason; on Cancel,
                    // nothing is changed.
                    foreach (var item in dialog.Mappings)
                    {
                        item.ScheduleReason = reason;
                    }
                }
            }
        }

        private void ceColor_Popup(object sender, EventArgs e)
        {
            // The null-conditional chain makes this do nothing when the popup or its ColorListBox
            // is absent.
            RemoveDarkColor((sender as ColorEdit)?.PopupForm?.Controls.OfType<ColorListBox>().FirstOrDefault());
        }

        /// <summary>
        /// Runs on every popup open, removing each dark color so it cannot be picked.
        /// </summary>
        private static void RemoveDarkColor(ColorListBox colorListBox)
        {
            if (colorListBox != null)
            {
                foreach (var item in ScheduleReason.GetDarkColors())
                {
                    colorListBox.Items.Remove(item);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components before the base dialog disposes itself.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the grid, validation, unbound-data, popup and button
        /// handlers; colColor is bound to the stored string but is not shown, while colUnboundColor
        /// is the visible editor for it.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdMain = new WinApp.Editors.Controls.BaseGrid();
            this.grvMain = new WinApp.Editors.Controls.BaseGridView();
            this.colID = new GridColumn();
            this.colName = new GridColumn();
            this.colColor = new GridColumn();
            this.colUnboundColor = new GridColumn();
            this.ceColor = new RepositoryItemColorEdit();
            this.colDuration = new GridColumn();
            this.seDuration = new RepositoryItemSpinEdit();
            this.colDurationUnit = new GridColumn();
            this.lkpDurationUnit = new RepositoryItemLookUpEdit();
            this.colWorkflowMapping = new GridColumn();
            this.riWorkflowMapping = new RepositoryItemButtonEdit();
            this.colValue = new GridColumn();
            this.riCurrency = new WinApp.Editors.Controls.RepositoryItemCurrencyEdit();
            ((ISupportInitialize)this.pnlOkCancel).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            ((ISupportInitialize)this.grdMain).BeginInit();
            ((ISupportInitialize)this.grvMain).BeginInit();
            ((ISupportInitialize)this.ceColor).BeginInit();
            ((ISupportInitialize)this.seDuration).BeginInit();
            ((ISupportInitialize)this.lkpDurationUnit).BeginInit();
            ((ISupportInitialize)this.riWorkflowMapping).BeginInit();
            ((ISupportInitialize)this.riCurrency).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new Point(637, 5);
            this.pnlOkCancel.ApplyButton.Margin = new Padding(2);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new Point(555, 5);
            this.pnlOkCancel.ApplyNewButton.Margin = new Padding(2);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new Point(799, 5);
            this.pnlOkCancel.CancelButton.Margin = new Padding(2);
            this.pnlOkCancel.Location = new Point(0, 418);
            this.pnlOkCancel.Margin = new Padding(2);
            this.pnlOkCancel.OkButton.Location = new Point(717, 5);
            this.pnlOkCancel.OkButton.Margin = new Padding(2);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new Size(878, 33);
            // 
            // grdMain
            // 
            this.grdMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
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
            this.grdMain.EmbeddedNavigator.TextLocation = NavigatorButtonsTextLocation.None;
            this.grdMain.IsLayoutToBeSaved = false;
            this.grdMain.Location = new Point(0, 0);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.RepositoryItems.AddRange(new RepositoryItem[] {
            this.ceColor,
            this.seDuration,
            this.lkpDurationUnit,
            this.riWorkflowMapping,
            this.riCurrency});
            this.grdMain.ShowOnlyPredefinedDetails = true;
            this.grdMain.Size = new Size(878, 412);
            this.grdMain.TabIndex = 0;
            this.grdMain.UseEmbeddedNavigator = true;
            this.grdMain.ViewCollection.AddRange(new BaseView[] {
            this.grvMain});
            this.grdMain.EmbeddedNavigatorButtonClick += new NavigatorButtonClickEventHandler(this.grdMain_EmbeddedNavigatorButtonClick);
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new GridColumn[] {
            this.colID,
            this.colName,
            this.colColor,
            this.colUnboundColor,
            this.colDuration,
            this.colDurationUnit,
            this.colWorkflowMapping,
            this.colValue});
            this.grvMain.DetailHeight = 268;
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsBehavior.Editable = false;
            this.grvMain.OptionsBehavior.ReadOnly = true;
            this.grvMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvMain.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.grvMain.OptionsView.ShowAutoFilterRow = true;
            this.grvMain.SortInfo.AddRange(new GridColumnSortInfo[] {
            new GridColumnSortInfo(this.colName, ColumnSortOrder.Ascending)});
            this.grvMain.InvalidRowException += new InvalidRowExceptionEventHandler(this.grv_InvalidRowException);
            this.grvMain.ValidateRow += new ValidateRowEventHandler(this.grvMain_ValidateRow);
            this.grvMain.CustomUnboundColumnData += new CustomColumnDataEventHandler(this.grvMain_CustomUnboundColumnData);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.MinWidth = 15;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.OptionsColumn.ReadOnly = true;
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            this.colID.Width = 37;
            // 
            // colName
            // 
            this.colName.Caption = "Reason";
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 15;
            this.colName.Name = "colName";
            this.colName.Visible = true;
            this.colName.VisibleIndex = 1;
            this.colName.Width = 271;
            // 
            // colColor
            // 
            this.colColor.Caption = "Color";
            this.colColor.FieldName = "Color";
            this.colColor.MinWidth = 15;
            this.colColor.Name = "colColor";
            this.colColor.Width = 56;
            // 
            // colUnboundColor
            // 
            this.colUnboundColor.Caption = "Color";
            this.colUnboundColor.ColumnEdit = this.ceColor;
            this.colUnboundColor.FieldName = "UnboundColor";
            this.colUnboundColor.MinWidth = 15;
            this.colUnboundColor.Name = "colUnboundColor";
            this.colUnboundColor.UnboundType = UnboundColumnType.Object;
            this.colUnboundColor.Visible = true;
            this.colUnboundColor.VisibleIndex = 2;
            this.colUnboundColor.Width = 100;
            // 
            // ceColor
            // 
            this.ceColor.AutoHeight = false;
            this.ceColor.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.ceColor.Name = "ceColor";
            this.ceColor.ShowCustomColors = false;
            this.ceColor.ShowSystemColors = false;
            this.ceColor.Popup += new EventHandler(this.ceColor_Popup);
            // 
            // colDuration
            // 
            this.colDuration.Caption = "Duration";
            this.colDuration.ColumnEdit = this.seDuration;
            this.colDuration.FieldName = "Duration";
            this.colDuration.MinWidth = 15;
            this.colDuration.Name = "colDuration";
            this.colDuration.Visible = true;
            this.colDuration.VisibleIndex = 3;
            this.colDuration.Width = 94;
            // 
            // seDuration
            // 
            this.seDuration.AutoHeight = false;
            this.seDuration.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.seDuration.Name = "seDuration";
            // 
            // colDurationUnit
            // 
            this.colDurationUnit.Caption = "Duration Unit";
            this.colDurationUnit.ColumnEdit = this.lkpDurationUnit;
            this.colDurationUnit.FieldName = "DurationUnit";
            this.colDurationUnit.MinWidth = 15;
            this.colDurationUnit.Name = "colDurationUnit";
            this.colDurationUnit.Visible = true;
            this.colDurationUnit.VisibleIndex = 4;
            this.colDurationUnit.Width = 106;
            // 
            // lkpDurationUnit
            // 
            this.lkpDurationUnit.AutoHeight = false;
            this.lkpDurationUnit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.lkpDurationUnit.Name = "lkpDurationUnit";
            this.lkpDurationUnit.NullText = "";
            // 
            // colWorkflowMapping
            // 
            this.colWorkflowMapping.Caption = "Workflow";
            this.colWorkflowMapping.ColumnEdit = this.riWorkflowMapping;
            this.colWorkflowMapping.MinWidth = 15;
            this.colWorkflowMapping.Name = "colWorkflowMapping";
            this.colWorkflowMapping.Visible = true;
            this.colWorkflowMapping.VisibleIndex = 6;
            this.colWorkflowMapping.Width = 87;
            // 
            // riWorkflowMapping
            // 
            this.riWorkflowMapping.AutoHeight = false;
            this.riWorkflowMapping.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.riWorkflowMapping.Name = "riWorkflowMapping";
            this.riWorkflowMapping.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.riWorkflowMapping.ButtonClick += new ButtonPressedEventHandler(this.riWorkflowMapping_ButtonClick);
            // 
            // colValue
            // 
            this.colValue.Caption = "Value";
            this.colValue.ColumnEdit = this.riCurrency;
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 5;
            this.colValue.Width = 116;
            // 
            // riCurrency
            // 
            this.riCurrency.Appearance.Options.UseTextOptions = true;
            this.riCurrency.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.riCurrency.AutoHeight = false;
            this.riCurrency.Mask.EditMask = "c";
            this.riCurrency.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.riCurrency.Mask.UseMaskAsDisplayFormat = true;
            this.riCurrency.Name = "riCurrency";
            // 
            // ScheduleReasonDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.ClientSize = new Size(878, 451);
            this.Controls.Add(this.grdMain);
            this.Margin = new Padding(7);
            this.Name = "ScheduleReasonDialog";
            this.Text = "Schedule Reasons";
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            this.Controls.SetChildIndex(this.grdMain, 0);
            ((ISupportInitialize)this.pnlOkCancel).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            ((ISupportInitialize)this.grdMain).EndInit();
            ((ISupportInitialize)this.grvMain).EndInit();
            ((ISupportInitialize)this.ceColor).EndInit();
            ((ISupportInitialize)this.seDuration).EndInit();
            ((ISupportInitialize)this.lkpDurationUnit).EndInit();
            ((ISupportInitialize)this.riWorkflowMapping).EndInit();
            ((ISupportInitialize)this.riCurrency).EndInit();
            this.ResumeLayout(false);
        }
    }
}
