/*
 * Results of checking whether an agent can be upgraded. Flags cover upgrade availability, a
 * required uninstall, operating system support and permissions. It also holds the installed,
 * latest and oldest supported versions and the installed products. The one computed property
 * compares the stored versions and is not serialized.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.WmiApi;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Core.Contracts.PushInstall
{
    [DataContract(Name = "upgradePreconditions",
        Namespace = XmlIds.SchemaNamespace)]
    public class UpgradePreconditions
    {
        /// <summary>
        /// Installed products starts as an empty list and permissions start as granted. The other
        /// flags start false and the versions null until they are set.
        /// </summary>
        public UpgradePreconditions()
        {
            InstalledProducts = new ProductInfoCollection();
            HasUpgradePermissions = true;
        }

        /// <summary>
        /// True only when an installed version is known and lower than the oldest supported one.
        /// For example, 5.4.3 against 6.0 gives true, and 6.1 against 6.0 gives false. A null
        /// installed version gives false, and so does a null oldest version, because Version ranks
        /// any instance above null.
        /// </summary>
        public bool IsInstalledProductVersionObsolete
        {
            get
            {
                return
                    InstalledProductVersion != null &&
                    InstalledProductVersion < OldestSupportedAgentVersion;
            }
        }

        [DataMember(Name = "isUpgradeAvailable")]
        public bool IsUpgradeAvailable { get; set; }

        [DataMember(Name = "isUninstallRequired")]
        public bool IsUninstallRequired { get; set; }

        [DataMember(Name = "installedProductVersion")]
        public Version InstalledProductVersion { get; set; }

        [DataMember(Name = "latestProductVersion")]
        public Version LatestAvailableProductVersion { get; set; }

        [DataMember(Name = "installedProducts")]
        public ProductInfoCollection InstalledProducts { get; set; }

        [DataMember(Name = "oldestSupportedAgentVersion")]
        public Version OldestSupportedAgentVersion { get; set; }

        [DataMember(Name = "isOperatingSystemSupported")]
        public bool IsOperatingSystemSupported { get; set; }

        [DataMember(Name = "hasUpgradePermissions")]
        public bool HasUpgradePermissions { get; set; }
    }
}
