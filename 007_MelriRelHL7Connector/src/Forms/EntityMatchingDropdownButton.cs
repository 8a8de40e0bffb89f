// A button that opens the entity-matching rules of one kind; it offers its drop-down only where the connection allows that kind.
using System;
using System.Windows.Forms;
using MelriRel.DataAccess.Enums;

namespace MelriRel.HL7Connector.Forms
{
    public abstract class EntityMatchingDropdownButton : UserControl
    {
        private readonly Button _button = new Button { Dock = DockStyle.Fill };
        private bool _hasDropDown;

        protected EntityMatchingDropdownButton()
        {
            Controls.Add(_button);
            _button.Click += (s, e) => MatchingClick?.Invoke(this, EventArgs.Empty);
            UpdateText();
        }

        public abstract HL7EntityMatchingType EntityMatchingType { get; }

        // Raised when the user asks for the rules of EntityMatchingType.
        public event EventHandler MatchingClick;

        public bool HasDropDown
        {
            get { return _hasDropDown; }
            set { _hasDropDown = value; _button.Enabled = value; UpdateText(); }
        }

        public abstract void ToggleDropDown(MessageTypeLookUpEdit lkpMessageType, HL7DestinationLookUpEdit lkpDestination);

        private void UpdateText()
        {
            _button.Text = EntityMatchingType + " Matching" + (_hasDropDown ? " \u25BE" : string.Empty);
        }
    }
}
