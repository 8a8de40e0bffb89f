/*
 * Shows a message's attachments as a strip: a left panel with a caption label, and a flow panel
 * that gets one AttachmentControl for each attachment whose file exists on disk. LoadFiles
 * rebuilds the strip on every call. When nothing is left to show, it hides the whole control.
 * Otherwise it counts the rows the flow panel laid the items on, sizes the control to at most
 * MaxLineCount rows, and turns on scrolling when more rows are counted. SetLabelLocation recenters
 * the caption after each resize and at common init.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Email;
using System.Linq;
using System.ComponentModel;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public class AttachmentContainer : BaseUserControl
    {
        /// <summary>
        /// Height right after InitializeComponent (25 from the designer); LoadFiles falls back to
        /// it when the last row does not start below one item's height.
        /// </summary>
        private readonly int _originalHeight;
        /// <summary>
        /// Starts at 1 to match the DefaultValue(1) attribute on MaxLineCount, so the designer
        /// serializes only other values.
        /// </summary>
        private int _maxLineCount = 1;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int Panel1Width
        {
            get
            {
                return pnlLabel.Width;
            }
            set
            {
                pnlLabel.Width = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string LabelText
        {
            get
            {
                return lblFiles.Text;
            }
            set
            {
                lblFiles.Text = value;
            }
        }

        // 隐藏title
        public void AutoHideLabel()
        {
            // pnlFiles is docked Fill, so hiding the left-docked pnlLabel lets the file panel take
            // the full width.
            pnlFiles.Location = new System.Drawing.Point(0, 0);
            pnlLabel.Visible = false;
        }

        /// <summary>
        /// 控件中最大的行数
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(1)]
        public int MaxLineCount
        {
            get { return _maxLineCount; }
            set { _maxLineCount = value; }
        }

        public FlowLayoutPanel AttachmentFileControlPanel
        {
            get
            {
                return pnlFiles;
            }
        }

        public AttachmentContainer()
        {
            InitializeComponent();
            _originalHeight = this.Height;
        }

        /// <summary>
        /// 加载文件
        /// </summary>
        /// <param name="files">文件列表</param>
        public void LoadFiles(int messageID, List<AttachmentFileInfo> files, FileDeletedEventHandler fileDeletedHandler, bool scrollToLast)
        {
            // Old items are dropped first so repeated calls never stack controls; a list whose
            // paths all point to missing files counts as empty.
            pnlFiles.Controls.Clear();
            if (files == null || files.Count(x => File.Exists(x.Path)) == 0)
            {
                Visible = false;
                // While hidden, the control collapses to one 25-pixel row and the file panel is
                // kept at the same height.
                Height = 25;
                pnlFiles.Height = Height;
                return;
            }
            Visible = true;

            for (int i = 0; i <= files.Count - 1; i++)
            {
                if (File.Exists(files[i].Path))
                {
                    AttachmentControl ac = new AttachmentControl(messageID, files[i]);
                    // With no handler there is nothing to notify on delete, so the item is made
                    // read-only instead.
                    if (fileDeletedHandler != null)
                    {
                        ac.FileDeleted += fileDeletedHandler;
                    }
                    else
                    {
                        ac.ReadOnly = true;
                    }
                    pnlFiles.Controls.Add(ac);
                }
            }

            // Counts rows from the laid-out items. lines starts at 1 and gains one for the first
            // item and for each later item placed lower than any before, so items on two rows give
            // 3. ctrl ends as the first item of the lowest row.
            int totalY = int.MinValue;
            int lines = 1;
            Control ctrl = null;
            foreach (Control c in pnlFiles.Controls)
            {
                c.Margin = new Padding() { Bottom = 1, Left = 1, Right = 1, Top = 1 };
                if (c.Location.Y > totalY)
                {
                    totalY = c.Location.Y;
                    ctrl = c;
                    lines++;
                }
            }

            // When the lowest row starts below one item's height, the control is sized to
            // MaxLineCount rows. For example, items 20 high with 1-pixel top and bottom margins
            // and MaxLineCount 2 give (20+1+1)*2 = 44.
            if (ctrl != null && ctrl.Location.Y > ctrl.Height)
            {
                Height = (ctrl.Height + ctrl.Margin.Bottom + ctrl.Margin.Top) * MaxLineCount;
            }
            else
            {
                Height = _originalHeight;
            }

            if (scrollToLast && ctrl != null)
            {
                pnlFiles.ScrollControlIntoView(ctrl);
            }
            // Scrollbars appear only when the counted rows exceed MaxLineCount; the file panel
            // then takes the new control height.
            pnlFiles.AutoScroll = lines > MaxLineCount;
            pnlFiles.Height = Height;

            SetLabelLocation();
        }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            SetLabelLocation();
        }

        private void SetLabelLocation()
        {
            // Uses the same offset for X and Y, centering the label vertically: a height of 25
            // with a 13-high label places it at (6, 6).
            lblFiles.Location = new System.Drawing.Point((this.Height - lblFiles.Height) / 2, (this.Height - lblFiles.Height) / 2);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lblFiles;

        private System.Windows.Forms.FlowLayoutPanel pnlFiles;
        #endregion

        protected override void Dispose(bool disposing)
        {
        if (disposing && (components != null))
        {
        components.Dispose();
        }
        base.Dispose(disposing);
        }

        private System.Windows.Forms.Panel pnlLabel;

        private void InitializeComponent()
        {
            this.lblFiles = new DevExpress.XtraEditors.LabelControl();
            this.pnlFiles = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlLabel = new System.Windows.Forms.Panel();
            this.pnlLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFiles
            // 
            this.lblFiles.Location = new System.Drawing.Point(7, 6);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(104, 13);
            this.lblFiles.TabIndex = 3;
            this.lblFiles.Text = "External Attachments";
            // 
            // pnlFiles
            // 
            this.pnlFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFiles.Location = new System.Drawing.Point(119, 0);
            this.pnlFiles.Name = "pnlFiles";
            this.pnlFiles.Size = new System.Drawing.Size(449, 25);
            this.pnlFiles.TabIndex = 1;
            this.pnlFiles.MouseEnter += new System.EventHandler(this.pnlFiles_MouseEnter);
            // 
            // pnlLabel
            // 
            this.pnlLabel.Controls.Add(this.lblFiles);
            this.pnlLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLabel.Location = new System.Drawing.Point(0, 0);
            this.pnlLabel.Name = "pnlLabel";
            this.pnlLabel.Size = new System.Drawing.Size(119, 25);
            this.pnlLabel.TabIndex = 0;
            // 
            // AttachmentContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFiles);
            this.Controls.Add(this.pnlLabel);
            this.Name = "AttachmentContainer";
            this.Size = new System.Drawing.Size(568, 25);
            this.pnlLabel.ResumeLayout(false);
            this.pnlLabel.PerformLayout();
            this.ResumeLayout(false);

        }

        private void pnlFiles_MouseEnter(object sender, EventArgs e)
        {
            // Moving the pointer over the file panel gives this control focus unless it or one of
            // its children already holds it.
            if (!this.ContainsFocus)
            {
                this.Focus();
            }
        }
    }
}
