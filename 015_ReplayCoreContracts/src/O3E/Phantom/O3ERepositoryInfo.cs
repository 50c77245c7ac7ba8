/*
 * Adds live state to the basic repository configuration: status, space and file counts, storage
 * geometry, freeze and protection details, savings ratios, server version and host. Every value is
 * only stored and none is computed here, so whoever fills it must keep the byte counts and
 * percentages consistent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.Repositories;
using Replay.Core.Contracts.StatusSummary;

namespace Replay.Core.Contracts.O3E.Phantom
{
    [Serializable]
    [KnownType(typeof(RepositoryDashboardInfo))]
    [DataContract(Name = "o3ePhantomRepositoryInfo", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class O3ERepositoryInfo: O3ERepositoryBasicConfiguration
    {
        [DataMember(Name = "repositoryStatus")]
        public RepositoryStatus RepositoryStatus { get; set; }

        [DataMember(Name = "totalSize")]
        public UInt64 TotalSize { get; set; }

        [DataMember(Name = "freeSpace")]
        public UInt64 FreeSpace { get; set; }

        [DataMember(Name = "usedSpace")]
        public UInt64 UsedSpace { get; set; }

        [DataMember(Name = "filesCount")]
        public UInt64 NumberOfFiles { get; set; }

        [DataMember(Name = "dirCount")]
        public UInt64 NumberOfDirectories { get; set; }

        [DataMember(Name = "fragmentSize")]
        public UInt64 FragmentSize { get; set; }

        [DataMember(Name = "blockSize")]
        public UInt64 BlockSize { get; set; }

        /// <summary>
        /// The percentages are separate members and are not derived from TotalSize, FreeSpace or
        /// UsedSpace here.
        /// </summary>
        [DataMember(Name = "percentFreeSpace")]
        public Double PercentFreeSpace { get; set; }

        [DataMember(Name = "percentUsedSpace")]
        public Double PercentUsedSpace { get; set; }

        [DataMember(Name = "isRepositoryFrozen")]
        public Boolean IsRepositoryFrozen { get; set; }

        [DataMember(Name = "protectionMethod")]
        public CoreProtectionMethod ProtectionMethod { get; set; }

        /// <summary>
        /// This ratio and the two that follow are nullable, so an unknown value travels as nil
        /// rather than as 0.
        /// </summary>
        [DataMember(Name = "compressionRatio")]
        public Double? CompressionRatio { get; set; }

        [DataMember(Name = "deduplicationRatio")]
        public Double? DeduplicationRatio { get; set; }

        [DataMember(Name = "totalSavings")]
        public Double? TotalSavingsRatio { get; set; }

        [DataMember(Name = "versionInfo")]
        public O3EServerVersionInfo VersionInfo { get; set; }

        [DataMember(Name = "hostName")]
        public String HostName { get; set; }
    }
}
