/*
 * Makes the service installable: RunInstaller(true) exposes it to installer tools, which register
 * it as MelriRel.LytecSyncService, set to start automatically.
 */
using System.Configuration.Install;
using System.ServiceProcess;
using System.ComponentModel;

namespace MelriRel.LytecSyncWindowsService
{
		[RunInstaller(true)]
		public class ProjectInstaller : Installer
		{
				public ProjectInstaller()
				{
						InitializeComponent();
				}
				protected override void Dispose(bool disposing)
				{
						if (disposing && (components != null))
						{
								components.Dispose();
						}
						base.Dispose(disposing);
				}

				private IContainer components = null;

				private System.ServiceProcess.ServiceProcessInstaller MelriRelServiceProcessInstaller;
				private System.ServiceProcess.ServiceInstaller MelriRelServiceInstaller;
				private void InitializeComponent()
				{
						this.MelriRelServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
						this.MelriRelServiceInstaller = new System.ServiceProcess.ServiceInstaller();

						this.MelriRelServiceProcessInstaller.Account = ServiceAccount.LocalSystem;
						this.MelriRelServiceProcessInstaller.Password = null;
						this.MelriRelServiceProcessInstaller.Username = null;
						this.MelriRelServiceInstaller.ServiceName = "MelriRel.LytecSyncService";
						this.MelriRelServiceInstaller.StartType = ServiceStartMode.Automatic;
						this.Installers.AddRange(new System.Configuration.Install.Installer[] {
			this.MelriRelServiceProcessInstaller,
			this.MelriRelServiceInstaller});
				}

		}
}
