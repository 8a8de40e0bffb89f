/*
 * Shows the group box caption centred along the top edge instead of at the left. The caption is
 * kept in a private field while the base Text stays empty, so the base class draws only the frame.
 * OnPaint then draws the caption itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Controls
{
    public class CenterGroupBox : GroupBox
    {
        private string _Text = "";

        public CenterGroupBox()
            : base()
        {
            // Emptying the base text means the base painter leaves no caption gap in the frame.
            base.Text = "";
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue("GroupBoxText")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                // Invalidate forces OnPaint to run again with the new caption.
                this.Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            SolidBrush b_text = new SolidBrush(this.ForeColor);
            SolidBrush b_area = new SolidBrush(this.BackColor);

            Size sz_text = TextRenderer.MeasureText(Text, this.Font);
            // For example, a width of 200 and a text width of 60 give x = 70.
            int x_coord = (this.Width - sz_text.Width) / 2;

            // Filling with the back colour hides the frame line that runs behind the caption.
            e.Graphics.FillRectangle(b_area, new Rectangle(x_coord, 0, sz_text.Width, sz_text.Height));
            e.Graphics.DrawString(Text, this.Font, b_text, new PointF(x_coord, 0));
        }
    }
}
