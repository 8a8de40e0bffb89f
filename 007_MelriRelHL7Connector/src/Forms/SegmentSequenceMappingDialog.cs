// Edits the sequence mappings of one segment: which field (sequence) maps to which internal field, under which expression.
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;
using HL7MessageType = MelriRel.BussinessManager.HL7.HL7MessageType;

namespace MelriRel.HL7Connector.Forms
{
    public class SegmentSequenceMappingDialog : OKCancelFixedDialog
    {
        private readonly HL7ConnectionSegment _segment;
        private readonly EntitySet<HL7SegmentSequenceMapping> _mappings;
        private readonly BaseGrid grdMain = new BaseGrid { Dock = DockStyle.Fill, UseEmbeddedNavigator = true };
        private readonly BaseGridView grvMain = new BaseGridView();

        public SegmentSequenceMappingDialog(HL7ConnectionSegment segment, HL7MessageType messageType, HL7Destination destination, bool isTextLab)
        {
            _segment = segment;
            MessageType = messageType;
            Destination = destination;
            IsTextLab = isTextLab;
            Text = "Sequence Mapping - " + segment.Code;
            Size = new System.Drawing.Size(720, 420);
            grdMain.MainView = grvMain;
            grvMain.GridControl = grdMain;
            // Mappings are typed in the grid; its last (new-item) row adds one, its navigator's - removes the focused one.
            grvMain.OptionsBehavior.Editable = true;
            grvMain.OptionsBehavior.ReadOnly = false;
            grvMain.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            // The Sequence cell's drop button picks from the segment's sequence tree, the Internal Field cell's from the internal field tree
            // (a double-click on a row); both cells can still be typed. The Internal Field cell shows the field's name.
            var sequences = new HL7SequencePopupContainerControl { Size = new System.Drawing.Size(480, 300) };
            var fields = new InternalFieldPopupContainerControl { Size = new System.Drawing.Size(400, 300) };
            sequences.TreeList.SetDataSource(messageType?.Version?.ToString(), segment.Code, null);
            fields.TreeList.SetDataSource(null);
            sequences.NodeDoubleClick += (s, e) => Pick(sequences, e.Field.ID);
            fields.TreeList.FieldSelected += (s, e) => Pick(fields, e.FieldID.ID.ToString());
            grvMain.Columns.AddVisible("Sequence", "Sequence").ColumnEdit = new RepositoryItemPopupContainerEdit { PopupControl = sequences };
            var colInternalField = grvMain.Columns.AddVisible("InternalFieldID", "Internal Field");
            colInternalField.ColumnEdit = new RepositoryItemPopupContainerEdit { PopupControl = fields };
            colInternalField.Width = 220;
            grvMain.CustomColumnDisplayText += (s, e) => { if (e.Column.FieldName == "InternalFieldID") e.DisplayText = FieldID.GetWelnenixHL7FieldIDs().FirstOrDefault(x => x.ID.ToString() == e.Value as string)?.ToString() ?? e.DisplayText; };
            grvMain.Columns.AddVisible("ConditionalExpression", "Conditional Expression");
            grvMain.Columns.AddVisible("SortOrder", "Sort Order");
            // The focused mapping's cross references; they are saved with the connection on its OK.
            var btnCrossReferences = new SimpleButton { Text = "Cross References...", Dock = DockStyle.Top };
            btnCrossReferences.Click += (s, e) =>
            {
                if (grvMain.GetFocusedRow() is HL7SegmentSequenceMapping mapping)
                    using (var dialog = CrossReferenceDialog.CreateInstance(mapping, Destination))
                        dialog.ShowDialog(this);
            };
            Controls.Add(btnCrossReferences);
            Controls.Add(grdMain);
            grdMain.BringToFront();
            _mappings = segment.SequenceMappings.OrderBy(x => x.SortOrder).ToList().ToEntitySet();
            grdMain.DataSource = _mappings;
        }

        private void Pick(PopupContainerControl popup, string value)
        {
            popup.OwnerEdit.EditValue = value;
            popup.OwnerEdit.ClosePopup();
            grvMain.CloseEditor();
        }

        public HL7MessageType MessageType { get; }
        public HL7Destination Destination { get; }
        public bool IsTextLab { get; }

        protected override bool DoValidation(out string errorText)
        {
            grvMain.PostEditor();
            foreach (var mapping in _mappings)
            {
                if (string.IsNullOrWhiteSpace(mapping.Sequence) || mapping.FieldIndex <= 0)
                {
                    errorText = "Each mapping needs a sequence such as 3 or 3-1.";
                    return false;
                }
                var errors = ConditionalExpressionDialog.GetErrors(mapping.ConditionalExpression);
                if (errors.Count > 0)
                {
                    errorText = "Sequence " + mapping.Sequence + ": " + string.Join(" ", errors.ToArray());
                    return false;
                }
            }
            return base.DoValidation(out errorText);
        }

        // Mappings added in the grid join the segment, removed ones leave it with their cross references; the caller submits.
        protected override OperationResult DoSave(object data = null)
        {
            foreach (var removed in _segment.SequenceMappings.Where(x => !_mappings.Contains(x)).ToList())
                MelriRel.BussinessManager.HL7.HL7ConnectionMgr.DeleteSegmentSequenceMapping(removed);
            foreach (var mapping in _mappings.Where(x => x.Segment != _segment).ToList())
                mapping.Segment = _segment;
            return OperationResult.Success;
        }
    }
}
