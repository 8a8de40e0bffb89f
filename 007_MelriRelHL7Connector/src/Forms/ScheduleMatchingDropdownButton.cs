/*
 * Provides a dropdown button that reports schedule matching as its entity matching type. It
 * enables its dropdown, or shows itself, only when the message type text is among
 * HL7MessageType.GetSIUs() and the destination is HL7Destination.Destination.
 */
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelriRel.HL7Connector.UserControls;
using MelriRel.DataAccess.Enums;
using MelriRel.BussinessManager.HL7;

namespace MelriRel.HL7Connector.Forms
{
    public class ScheduleMatchingDropdownButton : EntityMatchingDropdownButton
    {
        private IContainer components;

        public override HL7EntityMatchingType EntityMatchingType
        {
            get { return HL7EntityMatchingType.MatchScheduleInHL7System; }
        }

        public ScheduleMatchingDropdownButton()
        {
            InitializeComponent();
        }

        public override void ToggleDropDown(MessageTypeLookUpEdit lkpMessageType,
            HL7DestinationLookUpEdit lkpDestination)
        {
            // Both conditions must hold, so a listed message type with any other destination still
            // turns the dropdown off.
            this.HasDropDown = HL7MessageType.GetSIUs().Contains(lkpMessageType.Text) 
                && lkpDestination.HL7Destination == HL7Destination.Destination;
        }

        public void ToggleVisible(MessageTypeLookUpEdit lkpMessageType,
            HL7DestinationLookUpEdit lkpDestination)
        {
            // Applies the same test as ToggleDropDown but sets Visible instead of HasDropDown,
            // hiding the whole button.
            this.Visible = HL7MessageType.GetSIUs().Contains(lkpMessageType.Text) 
                && lkpDestination.HL7Destination == HL7Destination.Destination;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the font-based scaling and the 130x25 starting size are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ScheduleMatchingDropdownButton";
            this.Size = new Size(130, 25);
            this.ResumeLayout(false);
        }
    }
}
