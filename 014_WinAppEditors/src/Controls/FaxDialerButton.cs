/*
 * A small button with a hand cursor and an image from this type's resources that, when clicked,
 * passes the containing form and CallNumber to PhoneHelper.OpenWindowsFax.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.UICommon;

namespace WinApp.Editors.Controls
{
	public class FaxDialerButton : SimpleButton, ICallNumber
	{
		public string ContactName { get; set; }

		public string CallNumber { get; set; }

		public string FileName { get; set; }
		public string Subject { get; set; }

		public string SenderName { get; set; }
		public string SenderFax { get; set; }


		public FaxDialerButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FaxDialerButton));
			this.SuspendLayout();

			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
			this.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.Size = new System.Drawing.Size(20, 20);
			this.Click += new System.EventHandler(this.FaxDialerButton_Click);

			this.ResumeLayout(false);
		}

		private void FaxDialerButton_Click(object sender, EventArgs e)
		{
			// FindForm gives null when the button is on no form, and that null is passed on as is.
			PhoneHelper.OpenWindowsFax(FindForm(), CallNumber);
		}
	}
}
