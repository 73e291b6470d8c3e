/*
 * Installer found by installation tools through RunInstaller; it runs the service installers
 * configured in InitializeComponent.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace Weltador.Application.BusinessAnalytics.Rendering
{
    [RunInstaller(true)]
    public partial class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            InitializeComponent();
        }
    }
}
