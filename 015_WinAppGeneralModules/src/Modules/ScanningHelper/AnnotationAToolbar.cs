using System;
using System.Windows.Forms;
using System.Drawing;
using Dynamsoft.Core;
using DevExpress.XtraEditors;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public class AnnotationAToolbar : AnnotationToolbarBase
    {
        #region ControlsDeclaration
        private System.Windows.Forms.Label lbCloseAnnotations;
        private System.Windows.Forms.PictureBox picboxTitle;
        private System.Windows.Forms.PictureBox picboxDeleteAnnotationA;
        private System.Windows.Forms.PictureBox picboxEllipseA;
        private System.Windows.Forms.PictureBox picboxRectangleA;
        private System.Windows.Forms.PictureBox picboxTextA;
        private System.Windows.Forms.PictureBox picboxLineA;
        #endregion

        #region Properties

        public ImageCore ImageCore { private get; set; }

        public override AnnotationAToolbar Annotation { protected get { return this; } }

        #endregion

        #region Constructors

        public AnnotationAToolbar()
        {
            InitializeComponent();
            picboxDeleteAnnotationA.MouseDown += new MouseEventHandler(picbox_MouseDown);
            picboxDeleteAnnotationA.MouseEnter += new EventHandler(picbox_MouseEnter);
            picboxDeleteAnnotationA.MouseLeave += new EventHandler(picbox_MouseLeave);
            picboxDeleteAnnotationA.MouseUp += new MouseEventHandler(picbox_MouseUp);
            picboxEllipseA.Click += new EventHandler(picboxEllipse_Click);
            picboxEllipseA.MouseDown += new MouseEventHandler(picbox_MouseDown);
            picboxEllipseA.MouseEnter += new EventHandler(picbox_MouseEnter);
            picboxEllipseA.MouseLeave += new EventHandler(picbox_MouseLeave);
            picboxEllipseA.MouseUp += new MouseEventHandler(picbox_MouseUp);
            picboxRectangleA.Click += new EventHandler(picboxRectangle_Click);
            picboxRectangleA.MouseDown += new MouseEventHandler(picbox_MouseDown);
            picboxRectangleA.MouseEnter += new EventHandler(picbox_MouseEnter);
            picboxRectangleA.MouseLeave += new EventHandler(picbox_MouseLeave);
            picboxRectangleA.MouseUp += new MouseEventHandler(picbox_MouseUp);
            picboxTextA.Click += new EventHandler(picboxText_Click);
            picboxTextA.MouseDown += new MouseEventHandler(picbox_MouseDown);
            picboxTextA.MouseEnter += new EventHandler(picbox_MouseEnter);
            picboxTextA.MouseLeave += new EventHandler(picbox_MouseLeave);
            picboxTextA.MouseUp += new MouseEventHandler(picbox_MouseUp);
            picboxLineA.Click += new EventHandler(picboxLine_Click);
            picboxLineA.MouseDown += new MouseEventHandler(picbox_MouseDown);
            picboxLineA.MouseEnter += new EventHandler(picbox_MouseEnter);
            picboxLineA.MouseLeave += new EventHandler(picbox_MouseLeave);
            picboxLineA.MouseUp += new MouseEventHandler(picbox_MouseUp);
        }

        #endregion

        #region Methods

        #region Drag panel

        private Point _mouse_offset2;

        private void picboxTitle_MouseDown(object sender, MouseEventArgs e)
        {
            _mouse_offset2 = new Point(-e.X, -e.Y);
        }

        private void picboxTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            var mousePos = MousePosition;
            mousePos.Offset(_mouse_offset2.X, _mouse_offset2.Y);

            var clentPoint = Parent.PointToClient(mousePos);

            if (IsInForm(clentPoint))
            {
                Location = clentPoint;
            }
        }
        private Boolean IsInForm(Point point)
        {
            return point.X > 0 && point.X < 693 && point.Y > 35 && point.Y < 635;
        }

        #endregion

        private void picboxDeleteAnnotationA_Click(object sender, EventArgs e)
        {
            ImageCore.DeleteAnnotation();
        }

        #region Close panel

        private void lbCloseAnnotations_MouseHover(object sender, EventArgs e)
        {
            lbCloseAnnotations.ForeColor = Color.Red;
        }

        private void lbCloseAnnotations_MouseLeave(object sender, EventArgs e)
        {
            lbCloseAnnotations.ForeColor = Color.Black;
        }

        private void lbCloseAnnotations_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        #endregion
        #endregion

        private void InitializeComponent()
        {
            lbCloseAnnotations = new System.Windows.Forms.Label();
            picboxTitle = new System.Windows.Forms.PictureBox();
            picboxDeleteAnnotationA = new System.Windows.Forms.PictureBox();
            picboxEllipseA = new System.Windows.Forms.PictureBox();
            picboxRectangleA = new System.Windows.Forms.PictureBox();
            picboxTextA = new System.Windows.Forms.PictureBox();
            picboxLineA = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picboxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDeleteAnnotationA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxEllipseA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRectangleA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxTextA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxLineA)).BeginInit();
            this.SuspendLayout();
            // lbCloseAnnotations
            this.lbCloseAnnotations.BackColor = System.Drawing.SystemColors.Control;
            this.lbCloseAnnotations.ForeColor = System.Drawing.Color.Black;
            this.lbCloseAnnotations.Location = new System.Drawing.Point(174, 3);
            this.lbCloseAnnotations.Margin = new System.Windows.Forms.Padding(0);
            this.lbCloseAnnotations.Name = "lbCloseAnnotations";
            this.lbCloseAnnotations.Size = new System.Drawing.Size(39, 13);
            this.lbCloseAnnotations.TabIndex = 89;
            this.lbCloseAnnotations.Text = "CLOSE";
            this.lbCloseAnnotations.Click += new System.EventHandler(this.lbCloseAnnotations_Click);
            this.lbCloseAnnotations.MouseLeave += new System.EventHandler(this.lbCloseAnnotations_MouseLeave);
            this.lbCloseAnnotations.MouseHover += new System.EventHandler(this.lbCloseAnnotations_MouseHover);
            // picboxTitle
            this.picboxTitle.BackgroundImage = global::WinApp.GeneralModules.Properties.Resources.picboxAnnotationBar;
            this.picboxTitle.Location = new System.Drawing.Point(0, 2);
            this.picboxTitle.Name = "picboxTitle";
            this.picboxTitle.Size = new System.Drawing.Size(173, 15);
            this.picboxTitle.TabIndex = 4;
            this.picboxTitle.TabStop = false;
            this.picboxTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picboxTitle_MouseDown);
            this.picboxTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picboxTitle_MouseMove);
            // picboxDeleteAnnotationA
            this.picboxDeleteAnnotationA.Image = global::WinApp.GeneralModules.Properties.Resources.picboxDeleteAnnotationA_Leave;
            this.picboxDeleteAnnotationA.Location = new System.Drawing.Point(172, 16);
            this.picboxDeleteAnnotationA.Name = "picboxDeleteAnnotationA";
            this.picboxDeleteAnnotationA.Size = new System.Drawing.Size(42, 27);
            this.picboxDeleteAnnotationA.TabIndex = 5;
            this.picboxDeleteAnnotationA.TabStop = false;
            this.picboxDeleteAnnotationA.Tag = "Delete Annotation";
            this.picboxDeleteAnnotationA.Click += new System.EventHandler(this.picboxDeleteAnnotationA_Click);
            // picboxEllipseA
            this.picboxEllipseA.Image = global::WinApp.GeneralModules.Properties.Resources.picboxEllipseA_Leave;
            this.picboxEllipseA.Location = new System.Drawing.Point(43, 16);
            this.picboxEllipseA.Name = "picboxEllipseA";
            this.picboxEllipseA.Size = new System.Drawing.Size(42, 27);
            this.picboxEllipseA.TabIndex = 3;
            this.picboxEllipseA.TabStop = false;
            this.picboxEllipseA.Tag = "Draw Ellipse";
            // picboxRectangleA
            this.picboxRectangleA.Image = global::WinApp.GeneralModules.Properties.Resources.picboxRectangleA_Leave;
            this.picboxRectangleA.Location = new System.Drawing.Point(86, 16);
            this.picboxRectangleA.Name = "picboxRectangleA";
            this.picboxRectangleA.Size = new System.Drawing.Size(42, 27);
            this.picboxRectangleA.TabIndex = 2;
            this.picboxRectangleA.TabStop = false;
            this.picboxRectangleA.Tag = "Draw Rectangle";
            // picboxTextA
            this.picboxTextA.Image = global::WinApp.GeneralModules.Properties.Resources.picboxTextA_Leave;
            this.picboxTextA.Location = new System.Drawing.Point(129, 16);
            this.picboxTextA.Name = "picboxTextA";
            this.picboxTextA.Size = new System.Drawing.Size(42, 27);
            this.picboxTextA.TabIndex = 1;
            this.picboxTextA.TabStop = false;
            this.picboxTextA.Tag = "Draw Text";
            // picboxLineA
            this.picboxLineA.Image = global::WinApp.GeneralModules.Properties.Resources.picboxLineA_Leave;
            this.picboxLineA.Location = new System.Drawing.Point(0, 16);
            this.picboxLineA.Name = "picboxLineA";
            this.picboxLineA.Size = new System.Drawing.Size(42, 27);
            this.picboxLineA.TabIndex = 0;
            this.picboxLineA.TabStop = false;
            this.picboxLineA.Tag = "Draw Line";
            // Appearance
            this.Appearance.BackColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseBackColor = true;
            // AnnotationAToolbar
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbCloseAnnotations);
            this.Controls.Add(this.picboxTitle);
            this.Controls.Add(this.picboxDeleteAnnotationA);
            this.Controls.Add(this.picboxEllipseA);
            this.Controls.Add(this.picboxRectangleA);
            this.Controls.Add(this.picboxTextA);
            this.Controls.Add(this.picboxLineA);
            this.Location = new System.Drawing.Point(3, 3);
            this.Name = "AnnotationAToolbar";
            this.Size = new System.Drawing.Size(214, 43);
            ((System.ComponentModel.ISupportInitialize)(this.picboxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxDeleteAnnotationA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxEllipseA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRectangleA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxTextA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxLineA)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
