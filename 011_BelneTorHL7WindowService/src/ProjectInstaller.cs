/*
 * Lets installutil find this installer through RunInstaller(true) and register the service as
 * "BelneTor.HL7Service". The service runs under LocalSystem with no user name or password and
 * starts automatically.
 */
using System.Configuration.Install;
using System.ServiceProcess;

namespace BelneTor.HL7WindowService
{
    [System.ComponentModel.RunInstaller(true)]
    public class ProjectInstaller :
        Installer
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The process installer holds the account settings and the service installer holds the
        /// name and start mode; both are added to Installers.
        /// </summary>
        private ServiceProcessInstaller BelneTorServiceProcessInstaller;
        private ServiceInstaller BelneTorServiceInstaller;
        public ProjectInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            BelneTorServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
            BelneTorServiceInstaller = new System.ServiceProcess.ServiceInstaller();
            //
            // BelneTorServiceProcessInstaller
            // 
            BelneTorServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
            BelneTorServiceProcessInstaller.Password = null;
            BelneTorServiceProcessInstaller.Username = null;
            //
            // BelneTorServiceInstaller
            //
            BelneTorServiceInstaller.ServiceName = "BelneTor.HL7Service";
            BelneTorServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;

            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                                         this.BelneTorServiceProcessInstaller,
                                         this.BelneTorServiceInstaller});
        }
        #endregion
    }
}
