/*
 * Marks the installer class so installation tools run it for this assembly.
 */
using System.ComponentModel;
using System.Configuration.Install;

namespace EposService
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
