/*
 * Edits a scheduler trigger's start with a date editor and a time editor. LoadEntity copies the
 * trigger's StartDate and StartTime into the two editors, and PopulateProperties writes them back,
 * so callers load before showing the control and populate on save.
 */
namespace MelriRel.DataControls.Scheduler
{
    using DataAccess.Interfaces;
    using DevExpress.XtraEditors;
    using DevExpress.XtraScheduler.UI;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using WinApp.Editors.Controls;
    using DevExpress.XtraEditors.Controls;

    public class StartDateTimeControl : BaseUserControl
    {
        private IContainer components;
        private DateEdit edtStartDate;
        private SchedulerTimeEdit edtStartTime;
        private LabelControl lblStart;

        public StartDateTimeControl()
        {
            InitializeComponent();
        }

        public void LoadEntity(ISchedulerTrigger schedulerTrigger)
        {
            if (schedulerTrigger == null)
            {
                throw new ArgumentNullException("schedulerTrigger");
            }

            edtStartDate.DateTime = schedulerTrigger.StartDate;
            // The time editor holds a full DateTime, so the time of day is placed on the start
            // date's midnight; a StartTime of 09:30 gives that day at 09:30.
            edtStartTime.Time = schedulerTrigger.StartDate.Date.Add(schedulerTrigger.StartTime);
        }

        public void PopulateProperties(ISchedulerTrigger schedulerTrigger)
        {
            schedulerTrigger.StartDate = edtStartDate.DateTime;
            // Only the time-of-day part of the time editor's value is stored in StartTime.
            schedulerTrigger.StartTime = edtStartTime.Time.TimeOfDay;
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
            this.edtStartDate = new DateEdit();
            this.edtStartTime = new SchedulerTimeEdit();
            this.lblStart = new LabelControl();
            ((ISupportInitialize)(this.edtStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.edtStartDate.Properties)).BeginInit();
            ((ISupportInitialize)(this.edtStartTime.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // edtStartDate
            // 
            this.edtStartDate.EditValue = new DateTime(2012, 8, 10, 0, 0, 0, 0);
            this.edtStartDate.Location = new Point(64, 3);
            this.edtStartDate.Name = "edtStartDate";
            this.edtStartDate.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.edtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.edtStartDate.Properties.MaxValue = new DateTime(4000, 1, 1, 0, 0, 0, 0);
            this.edtStartDate.Size = new Size(117, 20);
            this.edtStartDate.TabIndex = 2;
            // 
            // edtStartTime
            // 
            this.edtStartTime.EditValue = new DateTime(2012, 8, 10, 0, 0, 0, 0);
            this.edtStartTime.Location = new Point(202, 3);
            this.edtStartTime.Name = "edtStartTime";
            this.edtStartTime.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            this.edtStartTime.Properties.DisplayFormat.FormatString = "T";
            this.edtStartTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtStartTime.Properties.EditFormat.FormatString = "T";
            this.edtStartTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.edtStartTime.Size = new Size(117, 20);
            this.edtStartTime.TabIndex = 3;
            // 
            // lblStart
            // 
            this.lblStart.Location = new Point(0, 7);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new Size(58, 14);
            this.lblStart.TabIndex = 0;
            this.lblStart.Text = "Start Time";
            // 
            // StartDateTimeControl
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.edtStartDate);
            this.Controls.Add(this.edtStartTime);
            this.Controls.Add(this.lblStart);
            this.Name = "StartDateTimeControl";
            this.Size = new Size(323, 26);
            ((ISupportInitialize)(this.edtStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.edtStartDate.Properties)).EndInit();
            ((ISupportInitialize)(this.edtStartTime.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
