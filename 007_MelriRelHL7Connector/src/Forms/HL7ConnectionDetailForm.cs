// Edits one HL7 connection: message type, version, direction, folders and its segment layout (lab and text lab).
using System.Windows.Forms;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.Editors;
using WinApp.Editors.Forms;
using HL7MessageType = MelriRel.BussinessManager.HL7.HL7MessageType;

namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// DoLoadData copies the connection into the editors, DoValidation checks them, and DoSave
    /// writes every editor back to the same connection object and submits it through the data
    /// context.
    /// </summary>
    public class HL7ConnectionDetailForm : OKCancelFixedDialog
    {
        private readonly IDataContextWrapper _dc;
        /// <summary>
        /// A null connection passed to the constructor is replaced by a new one; its ID is 0, so
        /// DoSave inserts it.
        /// </summary>
        private readonly HL7Connection _connection;
        private readonly TextBox _txtName = new TextBox();
        private readonly MessageTypeLookUpEdit _lkpMessageType = new MessageTypeLookUpEdit();
        private readonly TextBox _txtVersion = new TextBox();
        private readonly HL7DestinationLookUpEdit _lkpDestination = new HL7DestinationLookUpEdit();
        private readonly TextBox _txtIncoming = new TextBox();
        private readonly TextBox _txtArchive = new TextBox();
        private readonly TextBox _txtError = new TextBox();
        private readonly TextBox _txtOutput = new TextBox();
        private readonly CheckBox _chkInactive = new CheckBox { Text = "Inactive" };
        private readonly InternalSegmentControl _segments = new InternalSegmentControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Both segment editors bind to the same connection; the second differs only by IsTextLab.
        /// </summary>
        private readonly InternalSegmentControl _textLabSegments = new InternalSegmentControl { Dock = DockStyle.Fill, IsTextLab = true };

        public HL7ConnectionDetailForm(IDataContextWrapper dc, HL7Connection connection)
        {
            _dc = dc;
            _connection = connection ?? new HL7Connection();
            Text = "HL7 Connection";
            Size = new System.Drawing.Size(900, 640);

            // The table has two columns and AddRow adds two controls per call, so each call fills
            // one row with a caption and its editor.
            var fields = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            AddRow(fields, "Name", _txtName);
            AddRow(fields, "Message Type", _lkpMessageType);
            AddRow(fields, "Version", _txtVersion);
            AddRow(fields, "Destination", _lkpDestination);
            AddRow(fields, "Incoming Directory", _txtIncoming);
            AddRow(fields, "Archive Directory", _txtArchive);
            AddRow(fields, "Error Directory", _txtError);
            AddRow(fields, "Output Directory", _txtOutput);
            AddRow(fields, string.Empty, _chkInactive);

            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add(new TabPage("Segments") { Controls = { _segments } });
            tabs.TabPages.Add(new TabPage("Text Lab Segments") { Controls = { _textLabSegments } });
            Controls.Add(tabs);
            Controls.Add(fields);
            // The tab control is added before the field table and then brought to front, so it
            // docks last and fills the space below the Top-docked fields.
            tabs.BringToFront();
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            layout.Controls.Add(new Label { Text = caption, AutoSize = true });
            layout.Controls.Add(control);
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();
            _txtName.Text = _connection.Name;
            // GetID gives 0 for a stored message type that is not in the lookup list, so such a
            // type matches no row.
            _lkpMessageType.EditValue = MessageTypeLookUpEdit.GetID(_connection.MessageType);
            _txtVersion.Text = _connection.Version;
            // A Destination of 0 means none has been stored yet, so the connection shows as
            // Importing.
            _lkpDestination.HL7Destination = _connection.Destination == 0 ? HL7Destination.Importing : _connection.Destination_X;
            _txtIncoming.Text = _connection.IncomingDirectory;
            _txtArchive.Text = _connection.ArchiveDirectory;
            _txtError.Text = _connection.ErrorDirectory;
            _txtOutput.Text = _connection.OutputDirectory;
            _chkInactive.Checked = _connection.Inactive;
            _segments.BindData(_connection);
            _textLabSegments.BindData(_connection);
        }

        public HL7Destination GetHL7Destinations()
        {
            return _lkpDestination.HL7Destination;
        }

        // Segments can be laid out only once the message type and a known version are chosen.
        public bool IsValidBeforeMatching()
        {
            // A non-null result means a message type is chosen and the version text is one HL7Lib
            // accepts.
            if (GetHL7MessageType() != null)
                return true;
            WinApp.UICommon.Messager.ShowWarning(this, "Please choose the message type and a valid HL7 version first.");
            return false;
        }

        // Null until a message type and a known version are chosen.
        public HL7MessageType GetHL7MessageType()
        {
            // The cast turns the typed text into a version; a null result is treated as an unknown
            // version.
            var version = (HL7Lib.HL7Version)_txtVersion.Text;
            if (string.IsNullOrWhiteSpace(_lkpMessageType.Text) || version == null)
                return null;
            // The lookup's display text is the code itself, e.g. SIU_S12.
            return HL7MessageType.CreateInstance(_lkpMessageType.Text, version);
        }

        protected override bool DoValidation(out string errorText)
        {
            if (string.IsNullOrWhiteSpace(_txtName.Text))
            {
                errorText = "Please enter the name.";
                return false;
            }
            if (GetHL7MessageType() == null)
            {
                errorText = "Please choose the message type and a valid HL7 version.";
                return false;
            }
            // An importing connection needs the incoming, archive and error folders, while a
            // destination connection needs only the output folder; the other folders may stay
            // blank.
            var folders = GetHL7Destinations() == HL7Destination.Importing ? new[] { _txtIncoming, _txtArchive, _txtError } : new[] { _txtOutput };
            foreach (var folder in folders)
            {
                if (string.IsNullOrWhiteSpace(folder.Text))
                {
                    errorText = "Please enter every folder the connection uses.";
                    return false;
                }
            }
            return base.DoValidation(out errorText);
        }

        protected override OperationResult DoSave(object data = null)
        {
            _connection.Name = _txtName.Text.Trim();
            // The message type is taken from the lookup list unchanged, while the typed texts are
            // trimmed.
            _connection.MessageType = _lkpMessageType.Text;
            _connection.Version = _txtVersion.Text.Trim();
            // The enum is stored as its int value, which DoLoadData reads back through
            // Destination_X.
            _connection.Destination = (int)GetHL7Destinations();
            _connection.IncomingDirectory = _txtIncoming.Text.Trim();
            _connection.ArchiveDirectory = _txtArchive.Text.Trim();
            _connection.ErrorDirectory = _txtError.Text.Trim();
            _connection.OutputDirectory = _txtOutput.Text.Trim();
            _connection.Inactive = _chkInactive.Checked;
            // An ID of 0 marks a connection that was never stored, so it is queued for insert; an
            // existing one is only submitted.
            if (_connection.ID == 0)
                _dc.InsertOnSubmit(_connection);
            _dc.SubmitChanges();
            // Success is returned whenever SubmitChanges returns; an exception from it propagates
            // to the caller.
            return OperationResult.Success;
        }
    }
}
