/*
 * Builds a range editor laid out left to right as a From text box, a panel holding a dash label,
 * and a To text box. After building the controls, the constructor applies the same simple "#.00"
 * mask to both boxes, with literals not saved and the mask also used as the display format.
 */
namespace MelriRel.DataControls
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class LabRangeEdit2 : AnyControlEditBase
    {
        private IContainer components;
        private TextEdit txtFrom;
        private Panel pnlDash;
        private Label lblDash;
        private TextEdit txtTo;

        public LabRangeEdit2()
        {
            this.InitializeComponent();
            this.SetMask(this.txtFrom.Properties.Mask);
            this.SetMask(this.txtTo.Properties.Mask);
        }

        private void SetMask(MaskProperties mask)
        {
            mask.EditMask = "#.00";
            mask.MaskType = MaskType.Simple;
            mask.SaveLiteral = false;
            mask.UseMaskAsDisplayFormat = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtFrom = new TextEdit();
            this.pnlDash = new Panel();
            this.lblDash = new Label();
            this.txtTo = new TextEdit();
            this.txtFrom.Properties.BeginInit();
            this.pnlDash.SuspendLayout();
            this.txtTo.Properties.BeginInit();
            base.SuspendLayout();
            this.txtFrom.Dock = DockStyle.Left;
            this.txtFrom.EditValue = "";
            this.txtFrom.Location = new Point(0, 0);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Properties.Appearance.Options.UseTextOptions = true;
            this.txtFrom.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtFrom.Properties.Mask.EditMask = "#.00";
            this.txtFrom.Size = new Size(0x30, 20);
            this.txtFrom.TabIndex = 0;
            this.pnlDash.Controls.Add(this.lblDash);
            this.pnlDash.Dock = DockStyle.Left;
            this.pnlDash.Location = new Point(0x30, 0);
            this.pnlDash.Name = "pnlDash";
            this.pnlDash.Size = new Size(12, 20);
            this.pnlDash.TabIndex = 1;
            this.pnlDash.Text = "button2";
            this.lblDash.Dock = DockStyle.Fill;
            this.lblDash.Location = new Point(0, 0);
            this.lblDash.Name = "lblDash";
            this.lblDash.Size = new Size(12, 20);
            this.lblDash.TabIndex = 2;
            this.lblDash.Text = "-";
            this.txtTo.Dock = DockStyle.Left;
            this.txtTo.EditValue = "";
            this.txtTo.Location = new Point(60, 0);
            this.txtTo.Name = "txtTo";
            this.txtTo.Properties.Appearance.Options.UseTextOptions = true;
            this.txtTo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtTo.Properties.Mask.EditMask = "#.00";
            this.txtTo.Size = new Size(0x33, 20);
            this.txtTo.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.txtTo);
            base.Controls.Add(this.pnlDash);
            base.Controls.Add(this.txtFrom);

            base.Name = "LabRangeEdit2";
            base.Size = new Size(0x76, 20);
            this.txtFrom.Properties.EndInit();
            this.pnlDash.ResumeLayout(false);
            this.txtTo.Properties.EndInit();
            base.ResumeLayout(false);
        }
    }
}
