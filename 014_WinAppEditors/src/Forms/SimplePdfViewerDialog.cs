/*
 * Shows a PDF in a PdfViewer that fills the dialog above the inherited OK/Cancel panel. The path
 * constructor first chains to the default constructor, so the viewer exists before the document
 * loads. DoInit_Common hides the Apply and Apply New buttons that this designer code sets visible.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.Editors.Panels;

namespace WinApp.Editors.Forms
{
	/// <summary>
	/// Summary description for PDFViewerDialog.
	/// </summary>
	public class SimplePdfViewerDialog : OKCancelDialog
	{
      private System.ComponentModel.IContainer components;
      private DevExpress.XtraPdfViewer.PdfViewer pdfViewer1;

		public SimplePdfViewerDialog()
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();
        }

        public SimplePdfViewerDialog(string pdfPath)
            : this()
        {
            // The document is loaded only here, so the parameterless constructor leaves the viewer
            // empty.
            pdfViewer1.LoadDocument(pdfPath);
        }

        #region override functions

        protected override void DoInit_Common()
        {
            this.OKCancelPanel.ApplyNewButtonVisible = false;  
            // This overrides the designer's ApplyButtonVisible = true, leaving only OK and Cancel.
            this.OKCancelPanel.ApplyButtonVisible = false;
        }

        #endregion
        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimplePdfViewerDialog));
            this.pdfViewer1 = new DevExpress.XtraPdfViewer.PdfViewer();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).BeginInit();
            this.pnlOkCancel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.ApplyButton.Location = new System.Drawing.Point(784, 7);
            this.pnlOkCancel.ApplyButton.ToolTip = "F2";
            this.pnlOkCancel.ApplyButtonVisible = true;
            this.pnlOkCancel.ApplyNewButton.Location = new System.Drawing.Point(676, 7);
            this.pnlOkCancel.ApplyNewButtonVisible = true;
            this.pnlOkCancel.CancelButton.Location = new System.Drawing.Point(1000, 7);
            this.pnlOkCancel.Location = new System.Drawing.Point(0, 638);
            this.pnlOkCancel.OkButton.Location = new System.Drawing.Point(892, 7);
            this.pnlOkCancel.OkButton.ToolTip = "F3";
            this.pnlOkCancel.Size = new System.Drawing.Size(1106, 43);
            // 
            // pdfViewer1
            // 
            this.pdfViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer1.Location = new System.Drawing.Point(0, 0);
            this.pdfViewer1.Name = "pdfViewer1";
            this.pdfViewer1.Size = new System.Drawing.Size(1106, 681);
            this.pdfViewer1.TabIndex = 0;
            // 
            // SimplePdfViewerDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1106, 681);
            this.Controls.Add(this.pdfViewer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.MaximizeBox = true;
            this.Name = "PDFViewerDialog";
            this.Text = "PDFViewerDialog";
            this.Controls.SetChildIndex(this.pdfViewer1, 0);
            this.Controls.SetChildIndex(this.pnlOkCancel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pnlOkCancel)).EndInit();
            this.pnlOkCancel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
    
}
