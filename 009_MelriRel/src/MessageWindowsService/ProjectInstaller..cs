/*
 * Installs the service to run under LocalSystem and start automatically, using the settings the
 * designer part sets up.
 */
using System.Configuration.Install;
using System.ServiceProcess;
using System.Configuration.Install;
using MelriRel.BussinessManager.Configuration;

namespace MelriRel.MessageWindowsService
{
    [System.ComponentModel.RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
