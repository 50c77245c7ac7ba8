/*
 * Settable record of an installed product: caption, description, identifying number, install
 * location and source, name, package name, vendor, local package path, and a parsed Version.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public class ProductInfo
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public string IdentifyingNumber { get; set; }
        public string InstallLocation { get; set; }
        public string InstallSource { get; set; }
        public string Name { get; set; }
        public string PackageName { get; set; }
        public string Vendor { get; set; }
        public Version Version { get; set; }
        public string LocalPackage { get; set; }
    }
}
