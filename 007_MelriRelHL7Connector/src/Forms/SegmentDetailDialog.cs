// Adds or edits one segment (or segment group) of a connection's layout: code, description, parent group, repeating, order.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using HL7Lib;
using MelriRel.DataAccess.Entities;
using WinApp.Editors.Forms;
using HL7MessageType = MelriRel.BussinessManager.HL7.HL7MessageType;

namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// The segment's properties change only in DoSave, so Cancel leaves the segment as it was.
    /// </summary>
    public class SegmentDetailDialog : OKCancelFixedDialog
    {
        private readonly TextBox _txtCode = new TextBox();
        private readonly TextBox _txtDescription = new TextBox();
        private readonly ComboBox _cboParent = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox _chkRepeating = new CheckBox { Text = "Repeating" };
        /// <summary>
        /// Minimum stays 0, so a segment's SortOrder must lie between 0 and 100000 when the dialog
        /// opens, because setting Value outside that range throws.
        /// </summary>
        private readonly NumericUpDown _numSortOrder = new NumericUpDown { Maximum = 100000 };
        /// <summary>
        /// These are the possible parents; combo index i stands for _groups[i - 1], and index 0
        /// stands for "(none)".
        /// </summary>
        private readonly IList<HL7ConnectionSegment> _groups;

        // A new segment of the given type.
        public SegmentDetailDialog(HL7SegmentType type, HL7MessageType messageType, IList<HL7ConnectionSegment> groups)
            : this(new HL7ConnectionSegment { SegmentType_X = type }, messageType, groups)
        {
        }

        // An existing segment, edited in place when OK is pressed.
        public SegmentDetailDialog(HL7ConnectionSegment segment, HL7MessageType messageType, IList<HL7ConnectionSegment> groups)
        {
            Segment = segment;
            MessageType = messageType;
            // The segment is left out of its own parent list, and a null list of groups gives an
            // empty one.
            _groups = (groups ?? new List<HL7ConnectionSegment>()).Where(x => x != segment).ToList();
            Text = segment.SegmentType_X == HL7SegmentType.SegmentGroup ? "Segment Group" : "Segment";
            Size = new System.Drawing.Size(420, 260);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            AddRow(layout, "Code", _txtCode);
            AddRow(layout, "Description", _txtDescription);
            AddRow(layout, "Parent Group", _cboParent);
            AddRow(layout, "Sort Order", _numSortOrder);
            AddRow(layout, string.Empty, _chkRepeating);
            Controls.Add(layout);
            layout.BringToFront();

            // "(none)" takes index 0, which shifts every group by one in the combo.
            _cboParent.Items.Add("(none)");
            foreach (var group in _groups)
                _cboParent.Items.Add(group.Code);
            _txtCode.Text = segment.Code;
            _txtDescription.Text = segment.Description;
            _chkRepeating.Checked = segment.IsRepeating;
            _numSortOrder.Value = segment.SortOrder;
            // A parent that is not among the groups gives IndexOf -1, so it shows as "(none)"; a
            // parent at _groups[2] is shown at index 3.
            _cboParent.SelectedIndex = segment.ParentSegment == null ? 0 : _groups.IndexOf(segment.ParentSegment) + 1;
        }

        public HL7ConnectionSegment Segment { get; }

        public HL7MessageType MessageType { get; }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        protected override bool DoValidation(out string errorText)
        {
            var code = _txtCode.Text.Trim();
            if (code.Length == 0)
            {
                errorText = "The code is required.";
                return false;
            }
            // Segment groups may use a code of any length, but a plain segment needs exactly three
            // characters after trimming, so "PID" passes and "PI" fails.
            if (Segment.SegmentType_X == HL7SegmentType.Segment && code.Length != 3)
            {
                errorText = "A segment code has three characters, e.g. PID.";
                return false;
            }
            return base.DoValidation(out errorText);
        }

        protected override WinApp.Editors.OperationResult DoSave(object data = null)
        {
            // The code is saved upper-cased, so "pid" is stored as PID.
            Segment.Code = _txtCode.Text.Trim().ToUpper();
            Segment.Description = _txtDescription.Text.Trim();
            Segment.IsRepeating = _chkRepeating.Checked;
            Segment.SortOrder = (int)_numSortOrder.Value;
            // Index 3 sets _groups[2] as the parent, while index 0 clears the parent.
            Segment.ParentSegment = _cboParent.SelectedIndex > 0 ? _groups[_cboParent.SelectedIndex - 1] : null;
            return WinApp.Editors.OperationResult.Success;
        }
    }
}
