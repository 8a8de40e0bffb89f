namespace MelriRel.MessageWindowsService
{
    partial class ProjectInstaller
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ServiceProcess.ServiceProcessInstaller MelriRelServiceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller MelriRelServiceInstaller;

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
            this.MelriRelServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            this.MelriRelServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            // 
            // MelriRelServiceProcessInstaller
            // 
            this.MelriRelServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            this.MelriRelServiceProcessInstaller.Password = null;
            this.MelriRelServiceProcessInstaller.Username = null;
            // 
            // MelriRelServiceInstaller
            // 
            this.MelriRelServiceInstaller.ServiceName = "MelriRel.MessageService";
            this.MelriRelServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.MelriRelServiceProcessInstaller,
            this.MelriRelServiceInstaller});

        }

        #endregion
    }
}
