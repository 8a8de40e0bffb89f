/*
 * Provides a small control for choosing an order content type: Electronic, Printed, Written, or
 * All. The check edits share one radio group, so checking one clears the others. Check selects the
 * box for a given type ID, and ContentTypeID reads the selection back.
 */
using MelriRel.DataAccess.Enums;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    public partial class OrderTypeControl : BaseUserControl
    {
        public OrderTypeControl()
        {
            InitializeComponent();
        }

        public void Check(int contentTypeID)
        {
            // IDs of zero or below, and IDs that match no handled case, leave the current
            // selection unchanged. For example, Check(0) keeps whatever was checked before.
            if (contentTypeID > 0)
                switch ((OrderContentType)contentTypeID)
                {
                    case OrderContentType.Electronic:
                        rdElectronic.Checked = true;
                        break;
                    case OrderContentType.Printed:
                        rdPrinted.Checked = true;
                        break;
                    case OrderContentType.Written:
                        rdWritten.Checked = true;
                        break;
                    default:
                        break;
                }
        }

        public void SetOrderTypeAsAll()
        {
            rdAll.Checked = true;
        }

        /// <summary>
        /// Hiding the All option does not uncheck it if it is already checked.
        /// </summary>
        public bool ShowAllOption { get { return rdAll.Visible; } set { rdAll.Visible = value; } }

        /// <summary>
        /// none = 0,
        /// electronic = 1,
        /// printed = 2,
        /// written = 3
        /// </summary>
        public int? ContentTypeID
        {
            get
            {
                // Checking runs in a fixed order, and the first checked box wins. If only All is
                // checked, none of these match and the getter returns null.
                if (rdElectronic.Checked) return (int)OrderContentType.Electronic;
                if (rdPrinted.Checked) return (int)OrderContentType.Printed;
                if (rdWritten.Checked) return (int)OrderContentType.Written;
                return null;
            }
        }
    }
}
