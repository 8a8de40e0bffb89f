/*
 * Shows one ethnicity choice as a HispanicType value through four radio-style editors in one radio
 * group; ReadOnly switches all four together.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataControls
{
	public partial class EthnicityControl : UserControl
	{
		public EthnicityControl()
		{
			InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public bool ReadOnly
		{
			get
			{
				// Reads only the Non-Hispanic editor, relying on the setter keeping all four
				// editors alike.
				return rdNonHispanic.Properties.ReadOnly;
			}
			set
			{
				rdEthnicityDeclined.Properties.ReadOnly = value;
				rdHispanic.Properties.ReadOnly = value;
				rdNonHispanic.Properties.ReadOnly = value;
				rdUnknown.Properties.ReadOnly = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HispanicType Ethnicity
		{
			get
			{
				// Checks run in this order; with nothing checked the result is Unknown.
				if (rdHispanic.Checked) return HispanicType.Hispanic;
				if (rdNonHispanic.Checked) return HispanicType.NonHispanic;
				if (rdEthnicityDeclined.Checked) return HispanicType.Declined;
				return HispanicType.Unknown;
			}

			set
			{
				// Each editor is checked only if it matches the value, so any other HispanicType
				// value leaves all unchecked and reads back as Unknown.
				rdHispanic.Checked = value == HispanicType.Hispanic;
				rdNonHispanic.Checked = value == HispanicType.NonHispanic;
				rdEthnicityDeclined.Checked = value == HispanicType.Declined;
				rdUnknown.Checked = value == HispanicType.Unknown;
			}
		}
	}
}
