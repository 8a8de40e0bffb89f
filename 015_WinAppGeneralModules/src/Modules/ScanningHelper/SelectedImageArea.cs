using System.Windows.Forms;
using System.Drawing;
using Dynamsoft.Core;
using Dynamsoft.Forms;
using DevExpress.XtraEditors;
namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class SelectedImageArea : ToolbarBase
    {
        #region ControlsDeclaration

        private System.Windows.Forms.Label lblBottom;
        private System.Windows.Forms.Label lblTop;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Label lblLeft;
        private System.Windows.Forms.Label lblSelectedArea;
        private System.Windows.Forms.TextBox tbxBottom;
        private System.Windows.Forms.TextBox tbxTop;
        private System.Windows.Forms.TextBox tbxRight;
        private System.Windows.Forms.TextBox tbxLeft;
        #endregion

        public SelectedImageArea()
        {
            InitializeComponent();
            tbxLeft.Text    = "0";
            tbxRight.Text   = "0";
            tbxTop.Text     = "0";
            tbxBottom.Text  = "0";
        }

        /// <summary>
        /// current selected part of the image
        /// </summary>
        public void ShowArea(ImageCore imageCore, DSViewer dsViewer)
        {
            var area = imageCore.GetSelectedImageArea(dsViewer);

            tbxLeft.Text    = area.Left.ToString();
            tbxRight.Text   = area.Right.ToString();
            tbxTop.Text     = area.Top.ToString();
            tbxBottom.Text  = area.Bottom.ToString();
        }

        private void InitializeComponent()
        {
            tbxBottom = new System.Windows.Forms.TextBox();
            tbxTop = new System.Windows.Forms.TextBox();
            lblSelectedArea = new System.Windows.Forms.Label();
            lblLeft = new System.Windows.Forms.Label();
            tbxRight = new System.Windows.Forms.TextBox();
            lblRight = new System.Windows.Forms.Label();
            lblTop = new System.Windows.Forms.Label();
            tbxLeft = new System.Windows.Forms.TextBox();
            lblBottom = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.tbxBottom.Location = new System.Drawing.Point(169, 67);
            this.tbxBottom.Name = "tbxBottom";
            this.tbxBottom.ReadOnly = true;
            this.tbxBottom.Size = new System.Drawing.Size(60, 21);
            this.tbxBottom.TabIndex = 14;
            this.tbxTop.Location = new System.Drawing.Point(46, 67);
            this.tbxTop.Name = "tbxTop";
            this.tbxTop.ReadOnly = true;
            this.tbxTop.Size = new System.Drawing.Size(60, 21);
            this.tbxTop.TabIndex = 13;
            this.lblSelectedArea.AutoSize = true;
            this.lblSelectedArea.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedArea.Location = new System.Drawing.Point(5, 3);
            this.lblSelectedArea.Name = "lblSelectedArea";
            this.lblSelectedArea.Size = new System.Drawing.Size(199, 13);
            this.lblSelectedArea.TabIndex = 6;
            this.lblSelectedArea.Text = "Selected Rectangle Area Of the Image :";
            this.lblLeft.AutoSize = true;
            this.lblLeft.BackColor = System.Drawing.Color.Transparent;
            this.lblLeft.Location = new System.Drawing.Point(6, 35);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(33, 13);
            this.lblLeft.TabIndex = 7;
            this.lblLeft.Text = "Left :";
            this.tbxRight.Location = new System.Drawing.Point(169, 32);
            this.tbxRight.Name = "tbxRight";
            this.tbxRight.ReadOnly = true;
            this.tbxRight.Size = new System.Drawing.Size(60, 21);
            this.tbxRight.TabIndex = 12;
            this.lblRight.AutoSize = true;
            this.lblRight.BackColor = System.Drawing.Color.Transparent;
            this.lblRight.Location = new System.Drawing.Point(114, 35);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(39, 13);
            this.lblRight.TabIndex = 8;
            this.lblRight.Text = "Right :";
            this.lblTop.AutoSize = true;
            this.lblTop.BackColor = System.Drawing.Color.Transparent;
            this.lblTop.Location = new System.Drawing.Point(5, 69);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(32, 13);
            this.lblTop.TabIndex = 9;
            this.lblTop.Text = "Top :";
            this.tbxLeft.Location = new System.Drawing.Point(46, 33);
            this.tbxLeft.Name = "tbxLeft";
            this.tbxLeft.ReadOnly = true;
            this.tbxLeft.Size = new System.Drawing.Size(60, 21);
            this.tbxLeft.TabIndex = 11;
            this.lblBottom.AutoSize = true;
            this.lblBottom.BackColor = System.Drawing.Color.Transparent;
            this.lblBottom.Location = new System.Drawing.Point(114, 69);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(48, 13);
            this.lblBottom.TabIndex = 10;
            this.lblBottom.Text = "Bottom :";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblBottom);
            this.Controls.Add(this.lblTop);
            this.Controls.Add(this.lblRight);
            this.Controls.Add(this.lblLeft);
            this.Controls.Add(this.lblSelectedArea);
            this.Controls.Add(this.tbxBottom);
            this.Controls.Add(this.tbxTop);
            this.Controls.Add(this.tbxRight);
            this.Controls.Add(this.tbxLeft);
            this.Name = "SelectedImageArea";
            this.Size = new System.Drawing.Size(238, 96);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
