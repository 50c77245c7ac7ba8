/*
 * Gathers agent metadata and derives volume groupings from it. The Get*Metadata methods return
 * nothing; they fill the object passed in and come in synchronous and Task forms, with
 * includeNonSnapableVolumes defaulting to false. The grouping methods take AgentMetadata plus
 * volume components, and MergeVolumeGroups folds several group collections into one.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Deduplication;
using Replay.Common.Contracts.Metadata.VolumeGroups;

namespace Replay.Common.Contracts.Metadata
{
    public interface ICommonMetadataService
    {
        /// <summary>
        /// Receives the narrow basic view, which exposes only the host name, version and Guid.
        /// </summary>
        void GetCommonBasicMetadata(ICommonBasicMetadata metadata);

        void GetCommonMetadata(ICommonMetadata metadata, bool includeNonSnapableVolumes = false);

        Task GetCommonMetadataAsync(ICommonMetadata metadata, bool includeNonSnapableVolumes = false);

        /// <summary>
        /// Fills all metadata except 'vembMetadata', 'exchangeMetadata', 'sqlServerMetadata' and 'oracleMetadata'
        /// </summary>
        void GetCommonSummaryMetadata(ICommonSummaryMetadata metadata, bool includeNonSnapableVolumes = false);

        Task GetCommonSummaryMetadataAsync(ICommonSummaryMetadata metadata, bool includeNonSnapableVolumes = false);

        /// <summary>
        /// Builds components from the whole agent metadata. The next method builds them from a
        /// chosen set of volumes instead, and both results feed the grouping methods below.
        /// </summary>
        IEnumerable<VolumeComponents> GetVolumeComponentsFromAgentMetadata(AgentMetadata metadata);

        IEnumerable<VolumeComponents> GetVolumeComponentsFromVolumes(AgentMetadata metadata, IEnumerable<Volume> volumes);

        VolumeGroupsCollection GetExchangeVolumeGroups(AgentMetadata metadata, IEnumerable<VolumeComponents> components);

        VolumeGroupsCollection GetSqlServerVolumeGroups(AgentMetadata metadata, IEnumerable<VolumeComponents> components);

        VolumeGroupsCollection GetAllVolumeGroups(AgentMetadata metadata, IEnumerable<VolumeComponents> components);

        /// <summary>
        /// Volume grouping is on unless isVolumeGroupingEnabled is passed as false.
        /// </summary>
        VolumeGroupsCollection GetVolumeGroupsFromVolumes(AgentMetadata metadata, IEnumerable<Volume> volumes, IEnumerable<VolumeComponents> components, bool isVolumeGroupingEnabled = true);

        /// <summary>
        /// Get Oracle Components that share this volume
        /// </summary>
        VolumeComponents GetOracleServerComponentsForVolume(AgentMetadata metadata, VolumeName volumeName, VolumeComponents components);

        VolumeGroupsCollection MergeVolumeGroups(IEnumerable<VolumeGroupsCollection> volumeGroupsCollection);

        /// <summary>
        /// Get Data Deduplication job info
        /// </summary>
        DeduplicationJobInfoCollection GetCurrentDeduplicationJobs();

        /// <summary>
        /// Resolves the Cloud type based on the specified metadata properties
        /// </summary>
        /// <param name="metadata">The specified metadata</param>
        void ResolveCloudType(ICommonMetadata metadata);
    }
}
