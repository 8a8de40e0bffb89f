/*
 * Hosts one InternalFieldTreeList, docked to fill, inside a DevExpress popup container; TreeList
 * finds it among the child controls and returns null if it is absent.
 */
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace MelriRel.HL7Connector.Forms
{
	public class InternalFieldPopupContainerControl : PopupContainerControl
	{
		public InternalFieldPopupContainerControl()
			: base()
		{
			InternalFieldTreeList ctr = new InternalFieldTreeList();
			ctr.Dock = DockStyle.Fill;
			this.Controls.Add(ctr);
		}

		public InternalFieldTreeList TreeList
		{
			get
			{
				return this.Controls.OfType<InternalFieldTreeList>().FirstOrDefault();
			}
		}
	}
}
