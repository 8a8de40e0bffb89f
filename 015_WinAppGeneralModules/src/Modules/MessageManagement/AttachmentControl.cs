/*
 * Shows one message attachment as a file-name label with its size, a delete button and, for an
 * attachment that needs sign-off on its own message, either a sign-off check box or a sign-off
 * label. The public constructor fills and sizes the control from the file on disk and picks which
 * of these to show. Ticking the check box records the sign-off through MultimediaDAO and swaps the
 * box for a label. The delete button raises FileDeleted with the media ID, and double-clicking the
 * name opens the file with its associated program.
 */
using System;
using System.Windows.Forms;
using WinApp.UICommon;
using System.IO;
using System.Diagnostics;
using WinApp.GeneralModules.Properties;
using WinApp.GeneralModules.Email;

namespace WinApp.GeneralModules.Modules.MessageManagement {
    public partial class AttachmentControl : UserControl {
        #region contructor
        private AttachmentFileInfo _file;

        /// <summary>
        /// Loads the designer layout and the delete icon; the public constructor chains here first.
        /// </summary>
        private AttachmentControl() {
            InitializeComponent();
            this.btnDelete.Image = Resources.ImageResources.Action_Close;
        }

        public AttachmentControl(int messageID, AttachmentFileInfo file)
            : this() {
            // If the path does not exist, _file stays null, so the label keeps its designer text,
            // FilePath and MediaID return null, and the delete and sign-off handlers do nothing.
            if (File.Exists(file.Path)) {
                this._file = file;
                FileInfo fileInfo = new FileInfo(file.Path);
                // Integer division gives whole kilobytes, e.g. 1,500 bytes shows "(1KB)" and
                // anything under 1,024 bytes shows "(0KB)".
                this.lblFileName.Text = _file.Name + "(" + (fileInfo.Length / 1024).ToString() + "KB)";

                var size = this.lblFileName.CreateGraphics().MeasureString(this.lblFileName.Text, this.lblFileName.Font);
                // Width is the measured text plus a 5-pixel gap plus the 16-pixel button, so text
                // measuring 70 gives 91.
                this.Width = (int)size.Width + 5 + this.btnDelete.Width;
            }

            // Sign-off UI appears only for a nonzero messageID equal to the file's
            // SignoffMessageID, when sign-off is needed or already recorded.
            if (messageID == 0 || messageID != file.SignoffMessageID
                || !file.IsNeedSignoff && string.IsNullOrEmpty(file.Signoff))
                return;

            this.btnDelete.Visible = false;
            if (string.IsNullOrEmpty(file.Signoff)) {
                DevExpress.XtraEditors.CheckEdit chkSignoff = new DevExpress.XtraEditors.CheckEdit();
                chkSignoff.Properties.Caption = "Sign Off";
                chkSignoff.Size = new System.Drawing.Size(94, 24);
                // Places the box 20 pixels right of the label's width.
                int left = this.lblFileName.Width + 20;
                chkSignoff.Location = new System.Drawing.Point(left, 3);
                this.Width = this.Width + chkSignoff.Width;
                chkSignoff.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                chkSignoff.EditValueChanged += ChkSignoff_EditValueChanged;
                this.Controls.Add(chkSignoff);
            } else {
                CreateSignoffLabel(file.Signoff);
            }

        }

        private void ChkSignoff_EditValueChanged(object sender, EventArgs e) {
            // Nothing is recorded without a file that existed at construction or with a media ID
            // of 0.
            if (this._file == null || _file.MediaID == 0) return;

            // The same user-and-time string is stored and then shown in the label.
            var signoff = App.UserName + " " + WinApp.DataHelpers.DateTimeHelper.FormatDateTime(DateTime.Now);
            GeneralModules.DataAccess.Accessor.MultimediaDAO.CheckSignoff(_file.MediaID, true, signoff, null);
            (sender as DevExpress.XtraEditors.CheckEdit).Visible = false;
            CreateSignoffLabel(signoff);
        }

        private void CreateSignoffLabel(string signoff) {
            Label label = new Label();
            label.Size = new System.Drawing.Size(200, 13);
            label.Text = "    Sign off:" + signoff;
            // Position is estimated at 6 pixels per character of label text, not measured.
            var left = this.lblFileName.Text.Length * 6;
            label.Location = new System.Drawing.Point(left, 3);
            label.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Width += 200;
            this.Controls.Add(label);
        }
        #endregion

        public event FileDeletedEventHandler FileDeleted;

        public bool ReadOnly {
            // Reads true after the constructor's sign-off branch, which hides the button.
            get { return !btnDelete.Visible; }

            set { btnDelete.Visible = !value; }
        }

        public string FilePath { get { return this._file?.Path; } }
        public int? MediaID { get { return this._file?.MediaID; } }

        private void btnDelete_Click(object sender, EventArgs e) {
            if (this._file == null)
                return;

            // Sender is the button itself, not this control.
            FileDeleted?.Invoke(sender, _file.MediaID);
        }

        private void lblFileName_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                if (_file != null && File.Exists(_file.Path)) {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = _file.Path;
                    Process process = new Process();
                    process.StartInfo = startInfo;


                    // Only the missing-association error is caught and shown; other exceptions
                    // propagate.
                    try {
                        process.Start();
                    } catch (System.ComponentModel.Win32Exception) {
                        Messager.ShowOk(this, "This file does not have a program associated with it for performing this action. Create an association in the Folder Option Control Panel.");
                    }
                }

            }
        }
    }
}
