/*
 * Drop-down button that carries a PrintingSystem reference and exposes PrintClick and
 * PrintPreviewClick. The private item handlers forward their sender and arguments unchanged to
 * these events.
 */
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
	public class ExportDropDownButton : DevExpress.XtraEditors.DropDownButton
	{
		public ExportDropDownButton()
		{
			
		}
		/// <summary>
		/// Hidden from the property grid and never serialized, so it must be assigned in code.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public PrintingSystemBase PrintingSystem
		{
			get;
			set;
		}

		private void biPrint_ItemClick(object sender, ItemClickEventArgs e)
		{
			// With no subscribers the click is simply ignored.
			if (PrintClick != null)
				PrintClick(sender, e);
		}

		public event EventHandler<ItemClickEventArgs> PrintClick;

		private void biPrintPreview_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (PrintPreviewClick != null)
				PrintPreviewClick(sender, e);
		}

		public event EventHandler<ItemClickEventArgs> PrintPreviewClick;
	}
}
