/*
 * Edits the cross references of one HL7 segment sequence mapping in an editable grid inside an
 * OK/Cancel dialog. CreateInstance picks the inbound or outbound subclass, and each subclass binds
 * the grid and supplies its own external-value and duplicate checks. Every row passes through the
 * same validation chain, both when the grid commits a row and when OK runs DoValidation. The chain
 * stops at the first failing check and marks the offending column.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using WinApp.GeneralModules;
using WinApp.Objects;
using WinApp.Resources;
using DXGridViewExtensions = WinApp.Editors.DXUtil.Extensions.DXGridViewExtensions;


namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// Base dialog holding the grid, its columns and the shared validation chain;
    /// ValidateExternalValue and ValidateDuplicates are the hooks that subclasses override.
    /// </summary>
    public class CrossReferenceDialog : OKCancelFixedDialog
    {
        #region Member Variables

        /// <summary>
        /// Mapping whose CrossReferences collection the grid edits; subclasses bind the grid to it
        /// and read its data type.
        /// </summary>
        protected readonly HL7SegmentSequenceMapping _sequenceMapping;
        /// <summary>
        /// When true, showing the dialog moves focus to the end of the existing rows.
        /// </summary>
        protected readonly bool _moveLast;

        #endregion

        #region Member Properties

        #endregion

        #region Init

        /// <summary>
        /// Hides both Apply buttons so OK and Cancel are the only commit paths, and makes the grid
        /// editable before the base setup runs.
        /// </summary>
        protected override void DoInit_Common()
        {
            OKCancelPanel.ApplyNewButtonVisible = false;
            OKCancelPanel.ApplyButtonVisible = false;
            grvMain.SetEditable(true);
            
            base.DoInit_Common();
        }

        /// <summary>
        /// Replays the grid's row validation over every data row, so rows the user never left are
        /// checked too.
        /// </summary>
        protected override bool DoValidation(out string errorText)
        {
            for (int i = 0; i < grvMain.DataRowCount; i++)
            {
                ValidateRowEventArgs ee = new ValidateRowEventArgs(i, grvMain.GetRow(i));
                grvField_ValidateRow(grdMain, ee);

                if (!ee.Valid)
                {
                    // The message is already shown as a column error, so the returned text stays
                    // empty.
                    errorText = string.Empty;

                    return false;
                }
            } //for

            // Cleared once every row is valid, so a refused row keeps its edits for the save prompt.
            HasChanges = false;

            return base.DoValidation(out errorText);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                if (_moveLast)
                {
                    //Place the focus on grid control 
                    int nAdded = _sequenceMapping.CrossReferences.Count(x => x.ID == 0);
                    grvMain.Focus();
                    grvMain.MakeRowVisible(grvMain.DataRowCount);
                    grvMain.FocusedRowHandle = grvMain.DataRowCount - 1 - nAdded;
                }

                // Filtering, sorting and the auto-filter row are switched on only once the dialog
                // is visible.
                grvMain.OptionsCustomization.AllowFilter = true;
                grvMain.OptionsCustomization.AllowSort = true;
                grvMain.OptionsView.ShowAutoFilterRow = true;
            }
        }

        protected void grvField_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            HL7SequenceMappingCrossReference crossReference = grvMain.GetRow(e.RowHandle) as HL7SequenceMappingCrossReference;

            if (crossReference != null)
            {
                // Errors from the previous attempt are cleared so only the current row's failures
                // stay marked.
                grvMain.ClearColumnErrors();

                try
                {
                    ValidateRow(e, crossReference);
                }
                catch (Exception ex)
                {
                    // Any exception thrown by a check becomes an error on the focused column and
                    // rejects the row, so it does not escape the grid event.
                    grvMain.SetColumnError(grvMain.FocusedColumn, ex.Message);
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns at the first one that fails, so a row shows
        /// at most one of these errors at a time.
        /// </summary>
        private void ValidateRow(ValidateRowEventArgs e, HL7SequenceMappingCrossReference crossReference)
        {
            if (!ValidateInternalValue(e, crossReference))
                return;

            if (!ValidateExternalValue(e, crossReference))
                return;

            if (!ValidateInternalFieldID(e, crossReference))
                return;

            ValidateDuplicates(e);
        }

        private bool ValidateInternalValue(ValidateRowEventArgs e, HL7SequenceMappingCrossReference crossReference)
        {
            // The maximum length comes from the entity's InternalValue property; the row fails if
            // the value is empty or longer than that.
            ColumnNameLength cnl = DynamicPropertyHelper.GetColumnNameLength<HL7SequenceMappingCrossReference>(x => x.InternalValue);
            if (grvMain.EmptyOrExceedLength(e, colInternal, cnl, crossReference.InternalValue, "Internal"))
            {
                e.Valid = false;
                return false;
            }

            return true;
        }

        private bool ValidateInternalFieldID(ValidateRowEventArgs e, HL7SequenceMappingCrossReference crossReference)
        {
            // The field is required only when its column is shown and the mapping's data type
            // supports inbound cross references, so a hidden column skips the check.
            if (colInternalFieldID.Visible &&
                _sequenceMapping.HL7DataType.SupportInboundCrossReference &&
                crossReference.InternalFieldIDForImporting.IsBlank())
            {
                grvMain.SetColumnError(colInternalFieldID, "Please enter Internal Field.");
                e.Valid = false;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Default accepts any external value; subclasses add the length and emptiness rules.
        /// </summary>
        protected virtual bool ValidateExternalValue(ValidateRowEventArgs e, HL7SequenceMappingCrossReference crossReference)
        {
            return true;
        }

        /// <summary>
        /// Default finds no duplicates; subclasses set e.Valid to false on a clash.
        /// </summary>
        protected virtual void ValidateDuplicates(ValidateRowEventArgs e)
        {
        }

        #endregion

        #region UI Commands

        #endregion

        #region Contructors

        public CrossReferenceDialog(HL7SegmentSequenceMapping sequenceMapping, bool moveLast = false)
        {
            InitializeComponent();

            _sequenceMapping = sequenceMapping;
            _moveLast = moveLast;
        }

        /// <summary>
        /// Inbound gets the inbound dialog, and every other destination value falls through to the
        /// outbound one.
        /// </summary>
        public static CrossReferenceDialog CreateInstance(HL7SegmentSequenceMapping sequenceMapping, HL7Destination destination, bool moveLast = false)
        {
            if (destination == HL7Destination.Inbound)
                return new CrossReferenceForInboundDialog(sequenceMapping, moveLast);

            return new CrossReferenceForOutboundDialog(sequenceMapping, moveLast);
        }

        #endregion

        private void grdMain_EmbeddedNavigatorButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                HL7SequenceMappingCrossReference crossReference = grvMain.GetFocusedRow() as HL7SequenceMappingCrossReference;
                if (crossReference != null)
                {
                    // Before the navigator removes the focused row, the entity's link to its
                    // sequence mapping is cleared.
                    crossReference.SequenceMapping = null;
                }
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdMain = new WinApp.Editors.Controls.BaseGrid();
            this.grvMain = new WinApp.Editors.Controls.BaseGridView();
            this.colInternal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExternal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInternalFieldID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riInternalField = new WinApp.Editors.Controls.BaseRepositoryItemLookUpEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riInternalField)).BeginInit();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.First.Enabled = false;
            this.grdMain.EmbeddedNavigator.Buttons.First.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Last.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Next.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.Prev.Visible = false;
            this.grdMain.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.grdMain.EmbeddedNavigator.TextLocation = DevExpress.XtraEditors.NavigatorButtonsTextLocation.None;
            this.grdMain.IsLayoutToBeSaved = true;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.MainView = this.grvMain;
            this.grdMain.Name = "grdMain";
            this.grdMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riInternalField});
            this.grdMain.Size = new System.Drawing.Size(1120, 754);
            this.grdMain.TabIndex = 84;
            this.grdMain.ToolTipController = this.toolTipController;
            this.grdMain.UseEmbeddedNavigator = true;
            this.grdMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvMain});
            this.grdMain.EmbeddedNavigatorButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.grdMain_EmbeddedNavigatorButtonClick);
            // 
            // grvMain
            // 
            this.grvMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colInternal,
            this.colID,
            this.colExternal,
            this.colInternalFieldID});
            this.grvMain.GridControl = this.grdMain;
            this.grvMain.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "ID", null, "")});
            this.grvMain.Name = "grvMain";
            this.grvMain.OptionsCustomization.AllowGroup = false;
            this.grvMain.OptionsCustomization.AllowQuickHideColumns = false;
            this.grvMain.OptionsDetail.EnableMasterViewMode = false;
            this.grvMain.OptionsFilter.UseNewCustomFilterDialog = true;
            this.grvMain.OptionsNavigation.AutoFocusNewRow = true;
            this.grvMain.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.grvMain.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.grvMain.OptionsView.ShowGroupPanel = false;
            this.grvMain.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.grvField_ValidateRow);
            // 
            // colInternal
            // 
            this.colInternal.Caption = "Internal";
            this.colInternal.FieldName = "InternalValue";
            this.colInternal.Name = "colInternal";
            this.colInternal.Visible = true;
            this.colInternal.VisibleIndex = 0;
            // 
            // colID
            // 
            this.colID.Caption = "colID";
            this.colID.FieldName = "colID";
            this.colID.Name = "colID";
            // 
            // colExternal
            // 
            this.colExternal.Caption = "External";
            this.colExternal.FieldName = "ExternalValue";
            this.colExternal.Name = "colExternal";
            this.colExternal.Visible = true;
            this.colExternal.VisibleIndex = 1;
            this.colExternal.Width = 100;
            // 
            // colInternalFieldID
            // 
            this.colInternalFieldID.Caption = "InternalField";
            this.colInternalFieldID.ColumnEdit = this.riInternalField;
            this.colInternalFieldID.FieldName = "InternalFieldIDForImporting";
            this.colInternalFieldID.Name = "colInternalFieldID";
            // 
            // riInternalField
            // 
            this.riInternalField.AutoHeight = false;
            this.riInternalField.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.riInternalField.Name = "riInternalField";
            this.riInternalField.NullText = "";
            // 
            // CrossReferenceDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1120, 787);
            this.Controls.Add(this.grdMain);
            this.MaximizeBox = true;
            this.Name = "CrossReferenceDialog";
            this.Text = "Cross Reference";
            this.Controls.SetChildIndex(this.grdMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riInternalField)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Protected so that the subclasses can bind data, show or hide columns and attach events.
        /// </summary>
        protected BaseGrid grdMain;
        protected BaseGridView grvMain;
        protected GridColumn colInternal;
        protected GridColumn colID;
        protected GridColumn colExternal;
        protected GridColumn colInternalFieldID;
        protected BaseRepositoryItemLookUpEdit riInternalField;
        protected DevExpress.Utils.ToolTipController toolTipController;
    }
}
