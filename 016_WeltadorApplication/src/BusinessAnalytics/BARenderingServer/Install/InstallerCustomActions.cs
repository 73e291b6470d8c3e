/*
 * Installer component that leaves installing to the base class; on uninstall it runs the base
 * uninstall and then removes the connection details file that Util writes beside the assembly.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace Weltador.Application.BusinessAnalytics.BARenderingServer.Install
{
    [RunInstaller(true)]
    public class InstallerCustomActions : Installer
    {
        private IContainer components;

        public InstallerCustomActions()
            : base()
        {
            InitializeComponent();
        }

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);
        }

        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            base.Uninstall(savedState);
            // This runs only after base.Uninstall returns, so if that throws the file stays. Util
            // swallows any delete error, so a failed delete never stops the uninstall.
            Util.DeleteConnectionDetailsInAppDir();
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
            components = new Container();
        }
    }
}
