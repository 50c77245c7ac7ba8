using System.Linq;
using System.Runtime.Serialization;
using WCFClientBase;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Exchange
{
    /// <summary>
    /// An Exchange server instance contains all the metadata associated with it.
    /// </summary>
    [DataContract(Name = "exchangeServer", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(ExchangeDatabaseAvailabilityGroup))]
    public class ExchangeServer : ExchangeServerBase
    {
        /// <summary>
        /// The 2007 and 2010 strings stop after the major number and a dot. 2013, 2016 and 2019 all
        /// share major version 15 and carry the minor digit to tell them apart.
        /// </summary>
        public const string Exchange2003Version = "Version 6.5";
        public const string Exchange2007Version = "Version 8.";
        public const string Exchange2010Version = "Version 14.";
        public const string Exchange2013Version = "Version 15.0";
        public const string Exchange2016Version = "Version 15.1";
        public const string Exchange2019Version = "Version 15.2";

        /// <summary>
        /// A space for potential server error information if the metadata could not grab this information.
        /// </summary>
        [DataMember(Name = "metadataError", Order = 2)]
        public ServerError MetadataError { get; set; }

        /// <summary>
        /// The serial number for this Exchange Server instance.
        /// </summary>
        [DataMember(Name = "serialNumber", Order = 3)]
        public string SerialNumber { get; set; }

        /// <summary>
        /// The installation path to this Exchange instance.
        /// </summary>
        [DataMember(Name = "installPath", Order = 4)]
        public string InstallPath { get; set; }

        /// <summary>
        /// The volume that the installation path to this Exchange instance.
        /// </summary>
        [DataMember(Name="installVolume", Order=5)]
        public VolumeName InstallVolume { get; set; }

        /// <summary>
        /// The Guid for this instance returned back as a string.
        /// </summary>
        [DataMember(Name = "distinguishedName", Order = 6)]
        public string DistinguishedName { get; set; }

        /// <summary>
        /// The common name for this Exchange Server instance.
        /// This differs from the DistinguishedName because it is a bit more user friendly.
        /// </summary>
        [DataMember(Name = "commonName", Order = 7)]
        public string CommonName { get; set; }

        /// <summary>
        /// A list of <see cref="LegacyStorageGroup"/> associated with this instance. Note that the setter should never really be used for this member
        /// because the server always generates this data from inspecting its state.
        /// </summary>
        [DataMember(Name = "legacyStorageGroups", Order = 9)]
        public LegacyStorageGroupCollection LegacyStorageGroups { get; set; }

        /// <summary>
        /// A list of <see cref="MailStore"/> associated with this instance. Note that the setter should never really be used for this member
        /// because the server always generates this data from inspecting its state.
        /// </summary>
        [DataMember(Name = "mailStores", Order = 10)]
        public virtual MailStoreCollection MailStores { get; set; }

        /// <summary>
        /// The cluster type for this instance.  Note this is now only properly set for virutal Exchange instances.
        /// </summary>
        [DataMember(Name = "clusterType", Order = 11)]
        public ExchangeClusterType ClusterType { get; set; }

        /// <summary>
        /// A guid representation of the distinguished name for the DAG/CCR/LCR cluster.
        /// </summary>
        [DataMember(Name = "dagLink", Order = 12)]
        public string DagLink { get; set; }

        /// <summary>
        /// Is an Exchange Server running.
        /// </summary>
        [DataMember(Name = "isServiceRunning", EmitDefaultValue = false, Order = 13)]
        public bool IsServiceRunning { get; set; }

        /// <summary>
        /// The install path of exchange to be displayed when listing Exchange Instances.
        /// </summary>
        [DataMember(Name = "displayInstallPath", Order = 14)]
        public string DisplayInstallPath { get; set; }

        /// <summary>
        /// Equality rests on GetHashCode alone, so two servers compare equal whenever their hashes
        /// match. Members left out of the hash, such as MetadataError, InstallVolume and
        /// DisplayInstallPath, never affect the result.
        /// </summary>
        public static bool operator ==(ExchangeServer exchangeServerLeft, ExchangeServer exchangeServerRight)
        {
            if (ReferenceEquals(exchangeServerLeft, null) && ReferenceEquals(exchangeServerRight, null))
            {
                return true;
            }

            if (ReferenceEquals(exchangeServerLeft, null) || ReferenceEquals(exchangeServerRight, null))
            {
                return false;
            }

            if (exchangeServerLeft.GetHashCode() != exchangeServerRight.GetHashCode())
            {
                return false;
            }

            return true;
        }

        public static bool operator !=(ExchangeServer exchangeServerLeft, ExchangeServer exchangeServerRight)
        {
            return !(exchangeServerLeft == exchangeServerRight);
        }

        public override bool Equals(object obj)
        {
            // An obj that is not an ExchangeServer becomes null and compares unequal.
            return this == obj as ExchangeServer;
        }

        /// <summary>
        /// string.GetHashCode is not guaranteed stable across processes or framework versions.
        /// These hashes, and the equality built on them, must not be stored or compared across
        /// processes.
        /// </summary>
        public override int GetHashCode()
        {
            // Null and empty strings are both skipped, so they hash alike. XOR also cancels equal
            // values: CommonName and DistinguishedName holding the same text give the same hash as
            // both being empty.
            int value = ClusterType.GetHashCode() ^
                        IsServiceRunning.GetHashCode();

            if (!string.IsNullOrEmpty(SerialNumber))
            {
                value ^= SerialNumber.GetHashCode();
            }

            if (!string.IsNullOrEmpty(InstallPath))
            {
                value ^= InstallPath.GetHashCode();
            }

            if (!string.IsNullOrEmpty(DistinguishedName))
            {
                value ^= DistinguishedName.GetHashCode();
            }

            if (!string.IsNullOrEmpty(CommonName))
            {
                value ^= CommonName.GetHashCode();
            }

            if (!string.IsNullOrEmpty(DagLink))
            {
                value ^= DagLink.GetHashCode();
            }

            // MailStores is virtual, so on an ExchangeDatabaseAvailabilityGroup this reads the
            // computed override.
            if (MailStores != null)
            {
                value ^= MailStores.GetHashCode();
            }

            if (LegacyStorageGroups != null)
            {
                value ^= LegacyStorageGroups.GetHashCode();
            }

            return value;
        }
    }
}
