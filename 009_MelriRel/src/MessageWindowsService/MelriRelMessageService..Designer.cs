namespace MelriRel.MessageWindowsService
{
    using System.Diagnostics;
    using System.ServiceProcess;
    using System.Timers;
    using MelriRel.BussinessManager;
    using MelriRel.BussinessManager.Configuration;
    using MelriRel.BussinessManager.WindowService;
    using MelriRel.DataAccess;
    using MelriRel.DataAccess.SchedulerJob;
    using WinApp.GeneralModules.DataAccess.Accessor;
    using WinApp.GeneralModules.DataAccess.Entities;
    using WinApp.Objects;

    public partial class MelriRelMessageService
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public MelriRel.BussinessManager.WindowService.ServicePracticeTimer tmrPractice;
        private System.Diagnostics.EventLog eventLog;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tmrPractice = new MelriRel.BussinessManager.WindowService.ServicePracticeTimer();
            this.eventLog = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.tmrPractice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).BeginInit();
            // 
            // tmrPractice
            // 
            this.tmrPractice.Enabled = false;
            // 
            // MelriRelMessageService
            // 
            this.ServiceName = "MelriRelMessageService";
            ((System.ComponentModel.ISupportInitialize)(this.tmrPractice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog)).EndInit();
        }

        #endregion
    }
}
