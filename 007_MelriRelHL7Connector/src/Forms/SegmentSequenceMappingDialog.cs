// Edits the sequence mappings of one segment: which field (sequence) maps to which internal field, under which expression.
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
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
            grvMain.Columns.AddVisible("Sequence", "Sequence");
            grvMain.Columns.AddVisible("InternalFieldID", "Internal Field");
            grvMain.Columns.AddVisible("ConditionalExpression", "Conditional Expression");
            grvMain.Columns.AddVisible("SortOrder", "Sort Order");
            Controls.Add(grdMain);
            grdMain.BringToFront();
            _mappings = segment.SequenceMappings.OrderBy(x => x.SortOrder).ToList().ToEntitySet();
            grdMain.DataSource = _mappings;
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
