/*
 * Core machine summary shared by agent and Core metadata for the web API. It covers host, memory,
 * operating system, virtualization type and storage layout: volumes, disks, pools, nodes and
 * virtual disks. The equality operator compares identity and operating system fields after a hash
 * check, and Equals and != delegate to it. Because that check uses GetHashCode, non-empty storage
 * collections also influence equality through their own hash codes, even though they are not
 * compared field by field.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.StorageSpaces;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "commonSummaryMetadata",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class CommonSummaryMetadata : ICommonSummaryMetadata
    {
        /// <summary>
        /// The raw caption as set or deserialized; the OSCaption getter may replace it when it is
        /// blank.
        /// </summary>
        private string _captionInternal;

        public CommonSummaryMetadata()
        {
            // Newly built instances start with empty, non-null collections, so the hash code can
            // inspect them at once.
            Volumes = new VolumesCollection();
            Disks = new DiskCollection();
            StorageNodes = new StorageNodeCollection();
            StoragePools = new StoragePoolCollection();
            VirtualDisks = new VirtualDiskCollection();
        }

        [DataMember(Name = "hostName", Order = 1)]
        public string HostName
        {
            get;
            set;
        }

        [DataMember(Name = "physicalMemory", Order = 2)]
        public UInt64 PhysicalMemory
        {
            get;
            set;
        }

        [DataMember(Name = "volumes", Order = 3)]
        public VolumesCollection Volumes
        {
            get;
            set;
        }

        [DataMember(Name = "disks", Order = 4)]
        public DiskCollection Disks
        {
            get;
            set;
        }

        /// <summary>
        /// Also supplies the fallback text for OSCaption.
        /// </summary>
        [DataMember(Name = "osVersion", Order = 5)]
        public OperatingSystemFamily OSVersion { get; set; }

        [DataMember(Name = "osArchitecture", Order = 6)]
        public ProcessorArchitecture OSArchitecture { get; set; }

        [DataMember(Name = "osPath", Order = 7)]
        public string OSPath { get; set; }

        /// <summary>
        /// Tagged as the table key named AgentId for the database client, and part of both equality
        /// and hashing.
        /// </summary>
        [DataMember(Name = "agentId", Order = 8)]
        [DatabaseClient.Contracts.Attributes.TableKey(KeyName = "AgentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "csdVersion", Order = 9)]
        public string CSDVersion { get; set; }

        [DataMember(Name = "osCaption", Order = 10)]
        public string OSCaption
        {
            get
            {
                // A null, empty or whitespace caption reads as the description of OSVersion. For
                // example, setting " " and leaving the caption unset yield the same caption.
                return string.IsNullOrWhiteSpace(_captionInternal)
                        ? OSVersion.GetDescription()
                        : _captionInternal;
            }
            set
            {
                _captionInternal = value;
            }
        }

        [DataMember(Name = "osSupportsDeduplication", Order = 11)]
        public bool OSSupportsDeduplication { get; set; }

        [DataMember(Name = "virtualMachineType", Order = 12)]
        public VirtualMachineType VirtualMachineType { get; set; }

        [DataMember(Name = "hasSwapPartition", Order = 13)]
        public bool HasSwapPartition { get; set; }

        [DataMember(Name = "isStoragePoolEnabled", Order = 14)]
        public bool IsStoragePoolEnabled { get; set; }

        [DataMember(Name = "storagePools", Order = 15)]
        public StoragePoolCollection StoragePools { get; set; }

        [DataMember(Name = "storageNodes", Order = 16)]
        public StorageNodeCollection StorageNodes { get; set; }

        [DataMember(Name = "virtualDisks", Order = 17)]
        public VirtualDiskCollection VirtualDisks { get; set; }

        [DataMember(Name = "isSingleInstanceStorageSupported", Order = 18)]
        public bool IsSingleInstanceStorageSupported { get; set; }

        /// <summary>
        /// True for any virtualization type other than None. Not serialized.
        /// </summary>
        public bool IsVirtual => VirtualMachineType != VirtualMachineType.None;

        public static bool operator ==(CommonSummaryMetadata commonSummaryMetadataLeft, CommonSummaryMetadata commonSummaryMetadataRight)
        {
            // Two nulls are equal; exactly one null is not.
            if (ReferenceEquals(commonSummaryMetadataLeft, null) && ReferenceEquals(commonSummaryMetadataRight, null))
            {
                return true;
            }

            if (ReferenceEquals(commonSummaryMetadataLeft, null) || ReferenceEquals(commonSummaryMetadataRight, null))
            {
                return false;
            }

            // The virtual GetHashCode dispatches to the most derived override, so a derived type's
            // extra hashed fields also filter here.
            if (commonSummaryMetadataLeft.GetHashCode() != commonSummaryMetadataRight.GetHashCode())
            {
                return false;
            }

            // HasSwapPartition and IsStoragePoolEnabled play no part in equality. The storage
            // collections matter only through the hash check above.
            return (commonSummaryMetadataLeft.AgentId == commonSummaryMetadataRight.AgentId)
                   && (commonSummaryMetadataLeft.HostName == commonSummaryMetadataRight.HostName)
                   && (commonSummaryMetadataLeft.OSArchitecture == commonSummaryMetadataRight.OSArchitecture)
                   && (commonSummaryMetadataLeft.OSPath == commonSummaryMetadataRight.OSPath)
                   && (commonSummaryMetadataLeft.CSDVersion == commonSummaryMetadataRight.CSDVersion)
                   && (commonSummaryMetadataLeft.OSVersion == commonSummaryMetadataRight.OSVersion)
                   && (commonSummaryMetadataLeft.PhysicalMemory == commonSummaryMetadataRight.PhysicalMemory)
                   && (commonSummaryMetadataLeft.OSSupportsDeduplication == commonSummaryMetadataRight.OSSupportsDeduplication)
                   && (commonSummaryMetadataLeft.OSCaption == commonSummaryMetadataRight.OSCaption)
                   && (commonSummaryMetadataLeft.VirtualMachineType == commonSummaryMetadataRight.VirtualMachineType)
                   && (commonSummaryMetadataLeft.IsSingleInstanceStorageSupported == commonSummaryMetadataRight.IsSingleInstanceStorageSupported);
        }

        public static bool operator !=(CommonSummaryMetadata commonSummaryMetadataLeft, CommonSummaryMetadata commonSummaryMetadataRight)
        {
            return !(commonSummaryMetadataLeft == commonSummaryMetadataRight);
        }

        public override bool Equals(object obj)
        {
            // Objects of other types become null, so this returns false for them.
            return this == obj as CommonSummaryMetadata;
        }

        public override int GetHashCode()
        {
            // Scalar fields are XORed unconditionally. OSCaption goes through its getter, so the
            // fallback description is what gets hashed when no caption is set.
            var hashCode = PhysicalMemory.GetHashCode()
                    ^ OSVersion.GetHashCode()
                    ^ OSArchitecture.GetHashCode()
                    ^ AgentId.GetHashCode()
                    ^ OSSupportsDeduplication.GetHashCode()
                    ^ OSCaption.GetHashCode()
                    ^ VirtualMachineType.GetHashCode()
                    ^ IsSingleInstanceStorageSupported.GetHashCode();

            // Null or empty strings add nothing, and neither do empty collections.
            if (string.IsNullOrEmpty(HostName) == false)
            {
                hashCode ^= HostName.GetHashCode();
            }

            if (string.IsNullOrEmpty(OSPath) == false)
            {
                hashCode ^= OSPath.GetHashCode();
            }

            // A collection's own GetHashCode decides its contribution, so whether equal contents
            // give equal hashes depends on that collection type.
            if (Volumes.Any())
            {
                hashCode ^= Volumes.GetHashCode();
            }

            if (Disks.Any())
            {
                hashCode ^= Disks.GetHashCode();
            }

            // These three collections are also checked for null before use.
            if (StorageNodes != null && StorageNodes.Any())
            {
                hashCode ^= StorageNodes.GetHashCode();
            }

            if (StoragePools != null && StoragePools.Any())
            {
                hashCode ^= StoragePools.GetHashCode();
            }

            if (VirtualDisks != null && VirtualDisks.Any())
            {
                hashCode ^= VirtualDisks.GetHashCode();
            }

            return hashCode;
        }
    }
}
