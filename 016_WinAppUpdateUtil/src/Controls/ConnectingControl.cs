/*
 * Animates a connection indicator between two icons. Seven block labels light up one more on each
 * 350 ms timer tick until all seven show, and then the sequence starts again from one. The
 * constructor hides every block. Each tick queues a thread-pool callback that hands Roll and
 * Application.DoEvents to ControlHelper.BeginInvoke. Both the constructor and Roll find blocks by
 * their Name ("lbl1" to "lbl7") in Controls rather than through the fields, so a label with any
 * other name takes no part in the animation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WinApp.UICommon;

namespace WinApp.UpdateUtil.Controls
{
    [ToolboxItem(false)]
    public class ConnectingControl : WinApp.Editors.Controls.BaseUserControl
    {
        /// <summary>
        /// Number of blocks currently lit. It is 0 until the first tick, and Roll keeps it in the
        /// range 1 to 7 after that.
        /// </summary>
        private int _currentIndex;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lbl4;
        private DevExpress.XtraEditors.LabelControl lbl7;
        private DevExpress.XtraEditors.LabelControl lbl6;
        private DevExpress.XtraEditors.LabelControl lbl5;
        private DevExpress.XtraEditors.LabelControl lbl3;
        private DevExpress.XtraEditors.LabelControl lbl2;
        private DevExpress.XtraEditors.LabelControl lbl1;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.Timer timer1;

        public ConnectingControl()
        {
            InitializeComponent();
            // InitializeComponent leaves the timer Enabled, so it is stopped here when DesignMode
            // reports true.
            if (DesignMode)
            {
                timer1.Stop();
            }
            // Every block starts hidden, so the first tick shows only lbl1.
            for (int i = 1; i <= 7; i++)
            {
                var labelControl = ((IEnumerable) Controls).Cast<Control>().FirstOrDefault(c => c.Name == "lbl" + i);
                if (labelControl != null)
                    labelControl.Visible = false;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(c => ControlHelper.BeginInvoke(this, () =>
                                                                                                  {
                                                                                                      Roll();
                                                                                                      Application.DoEvents();
                                                                                                  }));
        }

        private void Roll()
        {
            // Wraps after seven. For example, 7 becomes 8, which resets to 1, so the tick after
            // all seven are lit shows only lbl1 again.
            _currentIndex++;
            if (_currentIndex == 8)
                _currentIndex = 1;

            for (int i = 1; i <= 7; i++)
            {
                // Blocks whose number is at most _currentIndex are shown and the rest hidden. For
                // example, an index of 3 shows lbl1 to lbl3.
                var labelControl = ((IEnumerable)Controls).Cast<Control>().FirstOrDefault(c => c.Name == "lbl" + i);
                if (labelControl != null)
                    labelControl.Visible = i <= _currentIndex;
            }
        }

        /// <summary>
        /// timer1 was created inside components, so disposing components also disposes the timer
        /// and its ticks end.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbl4 = new DevExpress.XtraEditors.LabelControl();
            this.lbl7 = new DevExpress.XtraEditors.LabelControl();
            this.lbl6 = new DevExpress.XtraEditors.LabelControl();
            this.lbl5 = new DevExpress.XtraEditors.LabelControl();
            this.lbl3 = new DevExpress.XtraEditors.LabelControl();
            this.lbl2 = new DevExpress.XtraEditors.LabelControl();
            this.lbl1 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbl4
            // 
            this.lbl4.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbl4.Location = new System.Drawing.Point(166, 26);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new System.Drawing.Size(12, 13);
            this.lbl4.TabIndex = 17;
            this.lbl4.Text = "█";
            // 
            // lbl7
            // 
            this.lbl7.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbl7.Location = new System.Drawing.Point(238, 26);
            this.lbl7.Name = "lbl7";
            this.lbl7.Size = new System.Drawing.Size(12, 13);
            this.lbl7.TabIndex = 16;
            this.lbl7.Text = "█";
            // 
            // lbl6
            // 
            this.lbl6.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbl6.Location = new System.Drawing.Point(214, 26);
            this.lbl6.Name = "lbl6";
            this.lbl6.Size = new System.Drawing.Size(12, 13);
            this.lbl6.TabIndex = 15;
            this.lbl6.Text = "█";
            // 
            // lbl5
            // 
            this.lbl5.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbl5.Location = new System.Drawing.Point(190, 26);
            this.lbl5.Name = "lbl5";
            this.lbl5.Size = new System.Drawing.Size(12, 13);
            this.lbl5.TabIndex = 14;
            this.lbl5.Text = "█";
            // 
            // lbl3
            // 
            this.lbl3.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbl3.Location = new System.Drawing.Point(142, 26);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(12, 13);
            this.lbl3.TabIndex = 13;
            this.lbl3.Text = "█";
            // 
            // lbl2
            // 
            this.lbl2.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbl2.Location = new System.Drawing.Point(118, 26);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(12, 13);
            this.lbl2.TabIndex = 12;
            this.lbl2.Text = "█";
            // 
            // lbl1
            // 
            this.lbl1.Appearance.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbl1.Location = new System.Drawing.Point(94, 26);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(12, 13);
            this.lbl1.TabIndex = 11;
            this.lbl1.Text = "█";
            // 
            // pictureEdit2
            // 
            this.pictureEdit2.EditValue = WinApp.UpdateUtil.Properties.Resources.Home_Server_icon_72;
            this.pictureEdit2.Location = new System.Drawing.Point(269, -1);
            this.pictureEdit2.Name = "pictureEdit2";
            this.pictureEdit2.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit2.Size = new System.Drawing.Size(56, 74);
            this.pictureEdit2.TabIndex = 10;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = WinApp.UpdateUtil.Properties.Resources.Computer_icon_72;
            this.pictureEdit1.Location = new System.Drawing.Point(4, 3);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Size = new System.Drawing.Size(71, 70);
            this.pictureEdit1.TabIndex = 9;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 350;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ConnectingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl4);
            this.Controls.Add(this.lbl7);
            this.Controls.Add(this.lbl6);
            this.Controls.Add(this.lbl5);
            this.Controls.Add(this.lbl3);
            this.Controls.Add(this.lbl2);
            this.Controls.Add(this.lbl1);
            this.Controls.Add(this.pictureEdit2);
            this.Controls.Add(this.pictureEdit1);
            this.Name = "ConnectingControl";
            this.Size = new System.Drawing.Size(327, 72);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
