/*
 * Adds the two concrete cross-reference dialogs and a small button whose font is pinned to 8
 * points. The inbound dialog loads the data type's importable internal fields, adds missing lab
 * names to the cross references before binding, and removes those lab-name entries when the form
 * closes. It shows an Internal Field lookup column only when such fields exist. The outbound
 * dialog binds the collection as it is and always hides that column. Each dialog checks duplicates
 * against a different column: inbound compares external values and outbound compares internal
 * values.
 */
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Objects;
using WinApp.Editors.Forms;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// Button that keeps the base font's family, style, unit and charset but reports a fixed size
    /// of 8.
    /// </summary>
    public class ConditionalExpressionButton : WinApp.Editors.Controls.BaseSimpleButton
    {
        public ConditionalExpressionButton() : base()
        {
        }

        public override Font Font
        {
            get
            {
                // A new Font object is built on every read, so later changes to the base font's
                // family or style still show through at size 8.
                return new Font(base.Font.FontFamily, 8, base.Font.Style, base.Font.Unit, base.Font.GdiCharSet);
            }
            set
            {
                base.Font = value;
            }
        }
    }
    /// <summary>
    /// Inbound variant, in which each cross reference can also name the internal field that an
    /// imported value targets.
    /// </summary>
    public class CrossReferenceForInboundDialog : CrossReferenceDialog, IShowDialog
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// ID/name pairs for the Internal Field lookup. The list stays empty when the data type
        /// conversion gives null.
        /// </summary>
        List<IDName> _internalFields = new List<IDName>();

        protected override void DoInit_Fields()
        {
            var dataType = (HL7DataType)_sequenceMapping.DataTypeID;

            if (dataType != null)
            {
                // Each inbound cross-reference field becomes a pair of its ID and its FieldName.
                _internalFields = dataType.GetInboundCrossReferenceFieldIDs().Select(x => new IDName(x.ID, x.FieldName)).ToList();
            }
        }

        protected override void DoInit_Common()
        {
            // Base setup runs first. The lab-name rows are then appended, and only after that is
            // the collection bound, so they appear on first display.
            base.DoInit_Common();

            AppendMissingLabNames();
        }

        private void AppendMissingLabNames()
        {
            _sequenceMapping.AppendMissingLabNamesToCrossReference();
            grdMain.DataSource = _sequenceMapping.CrossReferences;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // The column is shown at the far left and bound to _internalFields, displaying the
                // Name member, only if the data type lists inbound cross-reference fields. Its
                // visibility also decides whether the base class requires the field.
                if (_sequenceMapping.HL7DataType.GetInboundCrossReferenceFieldIDs().Count > 0)
                {
                    colInternalFieldID.Visible = true;
                    colInternalFieldID.VisibleIndex = 0;
                    riInternalField.BindReDDL(_internalFields, "Name");
                }
                else
                {
                    colInternalFieldID.Visible = false;
                    colInternalFieldID.VisibleIndex = -1;
                }
            }
        }

        protected override bool ValidateExternalValue(
            ValidateRowEventArgs e,
            HL7SequenceMappingCrossReference crossReference)
        {
            var extColumnNameLength = DynamicPropertyHelper.GetColumnNameLength<HL7SequenceMappingCrossReference>(x => x.ExternalValue);

            bool invalid;
            // For the lab-result lab-name field an empty external value is accepted and only its
            // length is checked. Every other field rejects empty values as well.
            if (_sequenceMapping.IsLabResultLabNameField())
            {
                invalid = grvMain.ExceedsLength<HL7SequenceMappingCrossReference>(e, colExternal, extColumnNameLength, crossReference.ExternalValue, "External");
            }
            else
            {
                invalid = grvMain.EmptyOrExceedLength(e, colExternal, extColumnNameLength, crossReference.ExternalValue, "External");
            }

            if (invalid)
            {
                e.Valid = false;
                return false;
            }

            return true;
        }

        protected override void ValidateDuplicates(ValidateRowEventArgs e)
        {
            var currentCrossReference = grvMain.GetRow(e.RowHandle) as HL7SequenceMappingCrossReference;
            if (currentCrossReference != null)
            {
                // Compares the current row with each other row through ExistExternal. The first
                // match marks the External column and stops the loop.
                for (int i = 0; i <= grvMain.RowCount - 1; i++)
                {
                    if (i != e.RowHandle)
                    {
                        var otherCrossReference = grvMain.GetRow(i) as HL7SequenceMappingCrossReference;
                        if (otherCrossReference != null && currentCrossReference.ExistExternal(otherCrossReference.ExternalValue))
                        {
                            grvMain.SetColumnError(colExternal, $"The {otherCrossReference.ExternalValue} already exists. Please edit it.");
                            e.Valid = false;
                            break;
                        }
                    }
                }
            }
        }

        public CrossReferenceForInboundDialog(HL7SegmentSequenceMapping sequenceMapping, bool moveLast = false) : base(sequenceMapping, moveLast)
        {
            InitializeComponent();

            // These handlers are attached after both InitializeComponent calls, when the grid and
            // the tooltip controller already exist.
            grvMain.CustomRowCellEditForEditing += grvMain_CustomRowCellEditForEditing;

            grvMain.InitNewRow += grvMain_InitNewRow;

            this.toolTipController.GetActiveObjectInfo += gridToolTipController_GetActiveObjectInfo;

            this.FormClosed += CrossReferenceForInboundDialog_FormClosed;
        }

        private void gridToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == grdMain)
            {
                // The hit test uses the focused view, which is cast to GridView.
                var info = ((GridView)grdMain.FocusedView).CalcHitInfo(e.ControlMousePosition);
                if (info.InRowCell)
                {
                    var crossReference = grvMain.GetRow(info.RowHandle) as HL7SequenceMappingCrossReference;
                    if (crossReference != null)
                    {
                        // The cell tooltip comes from the hovered row's own entity, keyed by row
                        // handle and column field name.
                        e.Info = crossReference.GetCellToolTip(info.RowHandle, info.Column.FieldName);
                    }
                }
            }
        }

        private void CrossReferenceForInboundDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the lab-name cross references on close, matching the ones added in
            // DoInit_Common.
            _sequenceMapping.RemoveCrossReferencesForLabName();
        }

        private void grvMain_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the Internal column gets a per-row editor, built from the data type and the
            // row's chosen internal field. When no editor is returned, the column keeps its
            // default one.
            if (e.Column == colInternal)
            {
                var ctx = new DataContextWrapper(false);

                var item = grvMain.GetRow(e.RowHandle) as HL7SequenceMappingCrossReference;

                var editor = HL7DataTypeProcessor.CreateRepositoryItemForImportingInternalField(ctx, _sequenceMapping.DataTypeID, item?.InternalFieldIDForImporting);

                if (editor != null)
                {
                    e.RepositoryItem = editor;
                }
            }
        }

        private void grvMain_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            var crossReference = grvMain.GetRow(e.RowHandle) as HL7SequenceMappingCrossReference;
            // When an internal field named "Name" exists, a new row starts out pointing at it. Its
            // ID is stored as a string.
            if (crossReference != null && _internalFields.Any(x => x.Name == "Name"))
            {
                crossReference.InternalFieldIDForImporting = _internalFields.FirstOrDefault(x => x.Name == "Name")?.ID.ToString();
            }
        }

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
            this.SuspendLayout();
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(883, 604);
            this.Controls.Add(this.grdMain);
            this.MaximizeBox = true;
            this.Name = "CrossReferenceDialog";
            this.Text = "Cross Reference";
            this.Controls.SetChildIndex(this.grdMain, 0);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Outbound variant. It never uses the Internal Field column, so the base internal-field check
    /// is always skipped.
    /// </summary>
    public class CrossReferenceForOutboundDialog : CrossReferenceDialog
    {
        private System.ComponentModel.IContainer components;

        public CrossReferenceForOutboundDialog(HL7SegmentSequenceMapping sequenceMapping, bool moveLast = false) : base(sequenceMapping, moveLast)
        {
            InitializeComponent();
        }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            // Binds the collection directly, without appending lab names.
            grdMain.DataSource = _sequenceMapping.CrossReferences;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                //Hide for Outbound
                colInternalFieldID.Visible = false;
            }
        }

        protected override bool ValidateExternalValue(
            ValidateRowEventArgs e,
            HL7SequenceMappingCrossReference crossReference)
        {
            var extColumnNameLength = DynamicPropertyHelper.GetColumnNameLength<HL7SequenceMappingCrossReference>(x => x.ExternalValue);

            // Empty external values are allowed here; only values longer than the entity's column
            // length fail.
            if (grvMain.ExceedsLength<HL7SequenceMappingCrossReference>(e, colExternal, extColumnNameLength, crossReference.ExternalValue, "External"))
            {
                e.Valid = false;
                return false;
            }

            return true;
        }

        protected override void ValidateDuplicates(ValidateRowEventArgs e)
        {
            var extSequenceMappingCrossReference = grvMain.GetRow(e.RowHandle) as HL7SequenceMappingCrossReference;
            if (extSequenceMappingCrossReference != null)
            {
                // The duplicate check runs on internal values through ExistInternal. The first
                // match marks the Internal column and stops the loop.
                for (int i = 0; i <= grvMain.RowCount - 1; i++)
                {
                    if (i != e.RowHandle)
                    {
                        var intSequenceMappingCrossReference = grvMain.GetRow(i) as HL7SequenceMappingCrossReference;
                        if (intSequenceMappingCrossReference != null && extSequenceMappingCrossReference.ExistInternal(intSequenceMappingCrossReference.InternalValue))
                        {
                            grvMain.SetColumnError(colInternal, $"The {intSequenceMappingCrossReference.InternalValue} already exists. Please edit it.");
                            e.Valid = false;
                            break;
                        }
                    }
                }
            }
        }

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
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(883, 604);
            this.MaximizeBox = true;
            this.Name = "CrossReferenceDialog";
            this.Text = "Cross Reference";
            this.ResumeLayout(false);
        }
    }

}
