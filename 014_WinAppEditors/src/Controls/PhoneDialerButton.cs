/*
 * A small button with a hand cursor and an image that, when clicked, passes CallNumber and
 * ContactName to PhoneHelper.Dial.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.UICommon;

namespace WinApp.Editors.Controls
{
	public class PhoneDialerButton : SimpleButton, ICallNumber
	{
		public string ContactName { get; set; }

		public string CallNumber { get; set; }

		public PhoneDialerButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoneDialerButton));
			this.SuspendLayout();

			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
			this.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.Size = new System.Drawing.Size(20, 20);
			this.Click += new System.EventHandler(this.PhoneDialerButton_Click);

			this.ResumeLayout(false);
		}

		private void PhoneDialerButton_Click(object sender, EventArgs e)
		{
			// Either value can be null if it was never set.
			PhoneHelper.Dial(CallNumber, ContactName);
		}
	}
}
