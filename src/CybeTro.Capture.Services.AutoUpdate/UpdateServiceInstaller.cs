/*
 * Registers the update service with the installer tooling. RunInstaller marks the class for
 * discovery, and the constructor adds one process installer running as LocalSystem and one service
 * installer whose service starts automatically.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace CybeTro.Capture.Services.AutoUpdate
{
    [RunInstaller(true)]
    public class UpdateServiceInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller autoUpdateServiceProcessInstaller;
        private ServiceInstaller autoUpdateServiceInstaller;

        public UpdateServiceInstaller()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.autoUpdateServiceProcessInstaller = new ServiceProcessInstaller();
            this.autoUpdateServiceInstaller = new ServiceInstaller();
            // 
            // autoUpdateServiceProcessInstaller
            // 
            this.autoUpdateServiceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.autoUpdateServiceProcessInstaller.Password = null;
            this.autoUpdateServiceProcessInstaller.Username = null;
            // 
            // autoUpdateServiceInstaller
            // 
            this.autoUpdateServiceInstaller.Description = "Automatically updates Galritec DOC Capture client.";
            this.autoUpdateServiceInstaller.DisplayName = "Galritec DOC Capture Automatic Update Service";
            this.autoUpdateServiceInstaller.ServiceName = "CybeTro.Capture.Services.AutoUpdate";
            this.autoUpdateServiceInstaller.StartType = ServiceStartMode.Automatic;
            // 
            // UpdateServiceInstaller
            // 
            this.Installers.AddRange(new Installer[] {
            this.autoUpdateServiceProcessInstaller,
            this.autoUpdateServiceInstaller});

        }
    }
}
