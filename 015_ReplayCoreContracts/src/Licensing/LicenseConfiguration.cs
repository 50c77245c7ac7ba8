/*
 * Stores a core's persisted license configuration as a data contract. Most values, including
 * timestamps, time spans, pool sizes and flags, are kept as invariant-culture strings rather than
 * typed values. The constructor fills trial-style defaults. CreateInitialConfiguration layers a
 * fifteen-day grace period and current UTC times over them, and CreateConfigFromKeyInfo builds on
 * that by copying license type, pool sizes, pool flags and product type from a parsed product key.
 * CreateGraceExpiredConfiguration keeps the constructor's zero grace period and earliest contact
 * time, changing only the group key. Readers must parse these strings with the invariant culture
 * and the same formats.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts;
using Replay.Core.Contracts.Licensing;
using Replay.Core.Contracts.Licensing.ProductKey;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.Licensing
{
    [DataContract(Name = "licenseConfiguration", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Serializable]
    public class LicenseConfiguration
    {
        /// <summary>
        /// The invariant string for zero, used as the default for all four pool-size strings.
        /// </summary>
        private static readonly string ZeroPoolSize = 0.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// DataContractSerializer does not call this constructor. These defaults therefore apply
        /// only to configurations built in code, including through the factory methods below;
        /// deserialized members missing from the stored data stay null.
        /// </summary>
        public LicenseConfiguration()
        {
            this.GroupKey = string.Empty;

            // The "c" format gives the constant TimeSpan form. For example, zero becomes 00:00:00
            // and the one-hour polling interval below becomes 01:00:00.
            this.GracePeriod = TimeSpan.Zero.ToString("c", CultureInfo.InvariantCulture);
            // Starts at DateTime.MinValue in the invariant general format. That format carries no
            // DateTimeKind marker, so the string does not record that the factory methods use UTC.
            this.LastContactTimestamp = DateTime.MinValue.ToString(CultureInfo.InvariantCulture);
            this.RegisteredAgents = new Collection<AgentLicense>();
            this.PollingInterval = TimeSpan.FromHours(1).ToString("c", CultureInfo.InvariantCulture);
            // Flags are stored as the strings True and False. The bool.ToString calls in
            // CreateConfigFromKeyInfo produce the same spellings.
            this.CoreRegistered = Boolean.FalseString;
            this.LicenseType = Replay.Core.Contracts.Licensing.LicenseType.Trial.ToString();
            this.LicensePoolSize = ZeroPoolSize;
            this.PhysicalPoolSize = ZeroPoolSize;
            this.VirtualPoolSize = ZeroPoolSize;
            this.PhoneHomeDeactivated = Boolean.FalseString;
            this.CoreStatus = Replay.Core.Contracts.Licensing.CoreStatus.Active.ToString();
            this.IsMixedPoolEnabled = Boolean.TrueString;
            this.IsPhysicalPoolEnabled = Boolean.TrueString;
            this.IsVirtualPoolEnabled = Boolean.TrueString;
            // Unknown is the default until a product key sets a real product type.
            this.ProductType = GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.ProductType.Unknown.ToString();
            // Of the members marked EncryptedConfigurationItem, this is the only one not stored as
            // a string.
            this.RequiredMetadata = ExtendedMetadataTypes.None;
            // The three GUID maps start empty rather than null so they can be added to directly.
            // The inner dictionaries of the nested map are not created here.
            this.DuplicatedAgentsMap = new Dictionary<Guid, Guid>();
            this.ReplicatedAgentsGuidMaps = new Dictionary<Guid, Dictionary<Guid, Guid>>();
            this.MasterCoresGuidMap = new Dictionary<Guid, Guid>();
            this.VirtualMachinePoolSize = ZeroPoolSize;
            this.IsVirtualMachinePoolEnabled = Boolean.TrueString;
        }

        [DataMember(Name = "groupKey")]
        public string GroupKey { get; set; }

        [DataMember(Name = "coreStatus")]
        [EncryptedConfigurationItem]
        public string CoreStatus { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "lastContactTimestamp")]
        public string LastContactTimestamp { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "gracePeriod")]
        public string GracePeriod { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "pollingInterval")]
        public string PollingInterval { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "licensePoolSize")]
        public string LicensePoolSize { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "physicalPoolSize")]
        public string PhysicalPoolSize { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "virtualPoolSize")]
        public string VirtualPoolSize { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "licenseType")]
        public string LicenseType { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "coreRegistered")]
        public string CoreRegistered { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "phoneHomeDeactivated")]
        public string PhoneHomeDeactivated { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "isMixedPoolEnabled")]
        public string IsMixedPoolEnabled { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "isPhysicalPoolEnabled")]
        public string IsPhysicalPoolEnabled { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "isVirtualPoolEnabled")]
        public string IsVirtualPoolEnabled { get; set; }

        [DataMember(Name = "privacyPolicy")]
        public PrivacyPolicy PrivacyPolicy { get; set; }

        /// <summary>
        /// Gets or sets the license expiration date. Used for subscription licenses.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "subscriptionExpirationDate")]
        public string LicenseExpirationDate { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "licensePortalTime")]
        public string LicensePortalTime { get; set; }

        [DataMember(Name = "registeredAgents")]
        public Collection<AgentLicense> RegisteredAgents { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "productType")]
        public string ProductType { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "requiredMetadata")]
        public ExtendedMetadataTypes RequiredMetadata { get; set; }

        [DataMember(Name = "duplicatedAgentsMap")]
        public Dictionary<Guid, Guid> DuplicatedAgentsMap { get; set; }

        [DataMember(Name = "mappedCoreGuid")]
        public Guid MappedCoreGuid { get; set; }

        /// <summary>
        /// Like LicenseExpirationDate, this has no default in the constructor or the factories, so
        /// it stays null until assigned.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(Name = "defectiveKeyGracefulExpiration")]
        public string DefectiveKeyGracefulExpiration { get; set; }

        [DataMember(Name = "masterCoresGuidMap")]
        public Dictionary<Guid, Guid> MasterCoresGuidMap { get; set; }

        [DataMember(Name = "replicatedAgentsGuidMaps")]
        public Dictionary<Guid, Dictionary<Guid, Guid>> ReplicatedAgentsGuidMaps { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "virtualMachinePoolSize")]
        public string VirtualMachinePoolSize { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "isVirtualMachinePoolEnabled")]
        public string IsVirtualMachinePoolEnabled { get; set; }

        /// <summary>
        /// Replaces the constructor's zero grace period with fifteen days (stored as 15.00:00:00)
        /// and stamps both the contact and portal times with the current UTC time. UtcNow is read
        /// twice, so the two stamps can differ by a few ticks.
        /// </summary>
        public static LicenseConfiguration CreateInitialConfiguration(string groupKey)
        {
            return new LicenseConfiguration
                       {
                           GracePeriod =
                               TimeSpan.FromDays(15).ToString("c", CultureInfo.InvariantCulture),
                           GroupKey = groupKey,
                           LastContactTimestamp =
                               DateTime.UtcNow.ToString(CultureInfo.InvariantCulture),
                           LicensePortalTime = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture)
                       };
        }

        /// <summary>
        /// Creates a new license configuration based on a key.
        /// </summary>
        /// <param name="key">License key.</param>
        /// <param name="productKeyInfo">Product Key Info.</param>
        /// <returns>New license configuration.</returns>
        public static LicenseConfiguration CreateConfigFromKeyInfo(string key, ProductKeyInfo productKeyInfo)
        {
            // The key itself becomes the group key, and the fifteen-day grace period and
            // timestamps from the initial configuration are kept.
            var configuration = CreateInitialConfiguration(key);
            // A null productKeyInfo throws NullReferenceException here. Enterprise keys map to
            // Enterprise and all others to Subscription, so the Trial default never survives this
            // method.
            configuration.LicenseType = productKeyInfo.EnterpriseLicense ? Replay.Core.Contracts.Licensing.LicenseType.Enterprise.ToString() : Replay.Core.Contracts.Licensing.LicenseType.Subscription.ToString();
            configuration.IsMixedPoolEnabled = productKeyInfo.IsMixedPoolEnabled.ToString(CultureInfo.InvariantCulture);
            configuration.IsPhysicalPoolEnabled = productKeyInfo.IsPhysicalPoolEnabled.ToString(CultureInfo.InvariantCulture);
            configuration.IsVirtualPoolEnabled = productKeyInfo.IsVirtualPoolEnabled.ToString(CultureInfo.InvariantCulture);
            // Pool sizes are short values converted to invariant strings; for example, a mixed
            // pool of 25 becomes "25".
            configuration.LicensePoolSize = productKeyInfo.MixedPool.ToString(CultureInfo.InvariantCulture);
            configuration.PhysicalPoolSize = productKeyInfo.PhysicalPool.ToString(CultureInfo.InvariantCulture);
            configuration.VirtualPoolSize = productKeyInfo.VirtualPool.ToString(CultureInfo.InvariantCulture);
            // KeyId and LicenseKey are not copied. Only ProductType is kept, and ProductKeyInfo
            // derives capacity licensing from it.
            configuration.ProductType = productKeyInfo.ProductType.ToString();
            configuration.VirtualMachinePoolSize = productKeyInfo.VirtualMachinePool.ToString(CultureInfo.InvariantCulture);
            configuration.IsVirtualMachinePoolEnabled = productKeyInfo.IsVirtualMachinePoolEnabled.ToString(CultureInfo.InvariantCulture);

            return configuration;
        }

        /// <summary>
        /// Creates a new license configuration with an expired grace period.
        /// </summary>
        /// <param name="groupKey">Group key.</param>
        /// <returns>A new license configuration.</returns>
        public static LicenseConfiguration CreateGraceExpiredConfiguration(string groupKey)
        {
            // A null, empty or whitespace key skips normalization and is stored as given.
            if (!string.IsNullOrWhiteSpace(groupKey))
            {
                // Matches six groups of five letters or digits joined by hyphens. With IgnoreCase,
                // a lower-case key such as abcde-12345-fghij-67890-klmno-pqrst matches and is
                // upper-cased, while a key with only five groups is left unchanged.
                const string GroupKeyPattern = @"^([0-9A-Z]{5}-){5}([0-9A-Z]{5})$";

                if (Regex.IsMatch(groupKey, GroupKeyPattern, RegexOptions.IgnoreCase))
                {
                    groupKey = groupKey.ToUpperInvariant();
                }
            }

            // Only GroupKey is set, so the grace period stays 00:00:00 and the last contact time
            // stays DateTime.MinValue.
            return new LicenseConfiguration { GroupKey = groupKey };
        }
    }
}
