// Stand-in for the Windows Installer library (Windows Installer is a Windows host service that this platform lacks): no product is installed through it here.
using System;

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// A product as Windows Installer knows it, by its product code.
    /// </summary>
    public class ProductInstallation
    {
        public ProductInstallation(string productCode)
        {
            ProductCode = productCode;
        }

        public string ProductCode { get; private set; }

        /// <summary>
        /// Without a Windows Installer database no product stands installed.
        /// </summary>
        public bool IsInstalled
        {
            get { return false; }
        }

        /// <summary>
        /// The installed version; none without an installation.
        /// </summary>
        public Version ProductVersion
        {
            get { return null; }
        }
    }
}
