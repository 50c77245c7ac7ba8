/*
 * Extends the machine summary with full inventory for the Core web API: domain name, product
 * version, certificate thumbprint, storage, device, driver, network, processor and address
 * collections, EC2 and cloud data, and firmware and kernel details. Equality reuses the summary's
 * operator, then compares the domain name, version, thumbprint, EC2 presence and cloud type. The
 * inventory collections and the firmware, kernel and secure boot fields play no part in equality
 * or hashing.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Metadata.DeviceDrivers;
using Replay.Common.Contracts.Metadata.EC2;
using Replay.Common.Contracts.Metadata.Network;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Metadata.System.Kernel;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "commonMetadata",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class CommonMetadata : CommonSummaryMetadata, ICommonMetadata
    {
        public CommonMetadata()
        {
            // Only the address collection is created here; the other collections stay null until
            // assigned.
            IPAddresses = new IPAddressesCollection();
        }

        [DataMember(Name = "fqdn", Order = 1)]
        public string FullyQualifiedDomainName { get; set; }

        [DataMember(Name = "version", Order = 2)]
        public Version Version
        {
            get;
            set;
        }

        [DataMember(Name = "serverCertificateThumbprint", Order = 3)]
        public string ServerCertificateThumbprint { get; set; }

        [DataMember(Name = "storageControllers", Order = 4)]
        public StorageControllersCollection StorageControllers { get; set; }

        [DataMember(Name = "devices", Order = 5)]
        public DevicesCollection Devices { get; set; }

        [DataMember(Name = "drivers", Order = 6)]
        public DriversCollection Drivers { get; set; }

        [DataMember(Name = "networkAdapters", Order = 7)]
        public NetworkAdapterCollection NetworkAdapters { get; set; }

        [DataMember(Name = "processors", Order = 8)]
        public ProcessorCollection Processors { get; set; }

        [DataMember(Name = "ipAddresses", Order = 9)]
        public IPAddressesCollection IPAddresses { get; set; }

        [DataMember(Name = "ec2Metadata", Order = 10)]
        public Ec2Metadata Ec2Metadata { get; set; }

        /// <summary>
        ///     <see cref="System.BiosType"/>
        /// </summary>
        [DataMember(Name = "biosType", Order = 11)]
        public BiosType BiosType { get; set; }

        /// <summary>
        ///     <see cref="CloudType"/>
        /// </summary>
        [DataMember(Name = "cloudType", Order = 12)]
        public CloudType CloudType { get; set; }

        /// <summary>
        ///     <see cref="KernelVersion"/>
        /// </summary>
        [DataMember(Name = "kernelVersion", Order = 13)]
        public KernelVersion KernelVersion { get; set; }
        
        [DataMember(Name = "secureBoot", Order = 14)]
        public bool SecureBoot { get; set; }

        /// <summary>
        /// Derived from whether EC2 data is present. Not serialized.
        /// </summary>
        public bool IsEc2Instance => Ec2Metadata != null;

        public static bool operator ==(CommonMetadata commonMetadataLeft, CommonMetadata commonMetadataRight)
        {
            // Two nulls are equal; one null is not.
            if (ReferenceEquals(commonMetadataLeft, null) && ReferenceEquals(commonMetadataRight, null))
            {
                return true;
            }

            if (ReferenceEquals(commonMetadataLeft, null) || ReferenceEquals(commonMetadataRight, null))
            {
                return false;
            }

            // A cheap hash comparison rejects most unequal pairs before the field checks.
            if (commonMetadataLeft.GetHashCode() != commonMetadataRight.GetHashCode())
            {
                return false;
            }

            // The casts select the base operator. Its own hash check calls the overridden
            // GetHashCode, so it sees the full hash from this class.
            if ((CommonSummaryMetadata)commonMetadataLeft != (CommonSummaryMetadata)commonMetadataRight)
            {
                return false;
            }

            // Version uses its own == overload and compares by value, not by reference.
            return (commonMetadataLeft.FullyQualifiedDomainName == commonMetadataRight.FullyQualifiedDomainName)
                   && (commonMetadataLeft.Version == commonMetadataRight.Version)
                   && (commonMetadataLeft.ServerCertificateThumbprint == commonMetadataRight.ServerCertificateThumbprint)
                   && (commonMetadataLeft.IsEc2Instance == commonMetadataRight.IsEc2Instance)
                   && (commonMetadataLeft.CloudType == commonMetadataRight.CloudType);
        }

        public static bool operator !=(CommonMetadata commonMetadataLeft, CommonMetadata commonMetadataRight)
        {
            return !(commonMetadataLeft == commonMetadataRight);
        }

        public override bool Equals(object obj)
        {
            // An object that is not CommonMetadata becomes null here, so the comparison returns
            // false for it.
            return this == obj as CommonMetadata;
        }

        public override int GetHashCode()
        {
            // Values are combined by XOR. Values left null or empty add nothing, so a null and an
            // empty domain name hash alike.
            var hashCode = base.GetHashCode()
                           ^ IsEc2Instance.GetHashCode()
                           ^ CloudType.GetHashCode();

            // Null is skipped because calling GetHashCode on it would throw.
            if (Version != null)
            {
                hashCode ^= Version.GetHashCode();
            }

            // For example, with Version 1.0 and both strings empty, the hash is the base hash XOR
            // the EC2 flag, the cloud type and the version hash.
            if (string.IsNullOrEmpty(FullyQualifiedDomainName) == false)
            {
                hashCode ^= FullyQualifiedDomainName.GetHashCode();
            }

            if (string.IsNullOrEmpty(ServerCertificateThumbprint) == false)
            {
                hashCode ^= ServerCertificateThumbprint.GetHashCode();
            }

            return hashCode;
        }
    }
}
