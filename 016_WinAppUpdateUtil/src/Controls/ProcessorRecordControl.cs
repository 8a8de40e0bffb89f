/*
 * Row control for one Processor, showing its file name, size, rate, remaining time, progress and
 * status. SetProcessor stores the processor, resets the rate display and subscribes to Success. It
 * also starts two 200 ms timers whose ticks marshal UpdateRate and UpdateFile onto the UI thread
 * with ControlHelper.BeginInvoke. Reaching position 100, through a rate update or the Success
 * handler, stops the rate timer, while the file timer keeps running.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.UICommon;
using WinApp.UpdateUtil.DownloadUpload;
using WinApp.UpdateUtil.DownloadUpload.Common;
using WinApp.UpdateUtil.Properties;

namespace WinApp.UpdateUtil.Controls
{
    [ToolboxItem(false)]
    public partial class ProcessorRecordControl : BaseUserControl
    {
        public ProcessorRecordControl()
        {
            InitializeComponent();
            // In design mode the placeholder status text is kept.
            if (this.DesignMode)
                return;

            this.lblStatus.Text = string.Empty;
        }

        public Image Image
        {
            get { return peFileType.Image; }
            set { peFileType.Image = value; }
        }

        Processor _processor;

        private void UpdateRate()
        {
            if (_processor == null)
                return;

            this.lblRateValue.Text = ByteFormatter.Format((decimal)_processor.Rate) + "/s";
            this.lblLeftTimeValue.Text = TimeSpanFormatter.ToString(_processor.Left);
            // Progress is truncated to an int; reaching 100 fires PositionChanged, which stops the
            // rate timer.
            this.progressBarControl.Position = (int)_processor.Progress;
        }
        private void UpdateFile()
        {
            if (_processor == null)
                return;

            lblFileName.Text = Path.GetFileName(_processor.ResourceLocation.LocalFile);
            lblFileSize.Text = ByteFormatter.Format((decimal)_processor.FileSize);
        }

        public void SetProcessor(Processor processor)
        {
            _processor = processor;

            this.tmrUpdateRate.Start();
            this.tmrUpdateFile.Start();
            InitRateUI();

            // The processor must not be null, since the Success subscription dereferences it.
            _processor.Success += _processor_Success;
        }

        public void FinishProcessBar()
        {
            this.progressBarControl.Position = this.progressBarControl.Properties.Maximum;
        }

        internal void InitRateUI()
        {
            ControlHelper.BeginInvoke(this, () =>
            {
                this.progressBarControl.Position = 0;
                this.lblLeftTimeValue.Text = "--:--:--";
                this.lblRateValue.Text = "0 KB/s";
            });
        }

        internal void UpdateStatusText(string errorText)
        {
            ControlHelper.BeginInvoke(this, () => this.lblStatus.Text = errorText);
        }

        internal void StopTimer()
        {
            this.tmrUpdateRate.Stop();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Rate ticks are skipped until the control's handle exists.
            if (this.IsHandleCreated)
            {
                ControlHelper.BeginInvoke(this, () => UpdateRate());
            }
        }

        private void progressBarControl_PositionChanged(object sender, EventArgs e)
        {
            // Only an exact position of 100 stops updates, and it stops only the rate timer.
            if (progressBarControl.Position == 100)
                StopTimer();
        }

        private void tmrUpdateFile_Tick(object sender, EventArgs e)
        {
            ControlHelper.BeginInvoke(this, () => UpdateFile());
        }

        private void _processor_Success(object sender, EventArgs e)
        {
            // Setting 100 here raises PositionChanged, which stops the rate timer.
            ControlHelper.BeginInvoke(this, () => this.progressBarControl.Position = 100);
        }
    }
}
