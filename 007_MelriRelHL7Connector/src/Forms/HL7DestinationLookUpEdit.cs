// Chooses whether a connection imports incoming files or writes files for another system.
using System.Collections.Generic;
using MelriRel.DataAccess.Enums;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace MelriRel.HL7Connector.Forms
{
    public class HL7DestinationLookUpEdit : BaseLookUpEdit
    {
        /// <summary>
        /// The item IDs are the enum values themselves, so the HL7Destination getter can cast
        /// EntityID straight back.
        /// </summary>
        protected override List<IDName> DataSource => new List<IDName>
        {
            new IDName((int)HL7Destination.Importing, "Importing"),
            new IDName((int)HL7Destination.Destination, "Destination")
        };

        protected override string Caption => "Destination";

        /// <summary>
        /// Sorting by name would put "Destination" before "Importing"; this keeps the declared
        /// order with Importing first.
        /// </summary>
        protected override bool SortByName => false;

        public HL7Destination HL7Destination
        {
            get { return (HL7Destination)EntityID; }
            set { EditValue = (int)value; }
        }
    }
}
