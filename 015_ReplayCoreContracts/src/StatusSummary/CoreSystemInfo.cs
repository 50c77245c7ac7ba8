/*
 * Groups the core's metadata, summary metadata, settings, repository service configuration and
 * local mounts into one data contract. Only LocalMounts is set by the constructor; the four other
 * members start null until they are assigned.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata;
    using Replay.Core.Contracts.Mounts;
    using Replay.Core.Contracts.Repositories;
    using Replay.Core.Contracts.Settings;

    [DataContract(Name = "coreSystemInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class CoreSystemInfo
    {
        /// <summary>
        /// A null or omitted argument becomes an empty collection. LocalMounts has a private
        /// setter, so this constructor and the serializer are the only ways to set it.
        /// </summary>
        public CoreSystemInfo(LocalMountInfoCollection localMounts = null)
        {
            LocalMounts = localMounts ?? new LocalMountInfoCollection();
        }

        [DataMember(Name = "coreMetadata")]
        public CoreMetadata CoreMetadata
        {
            get;
            set;
        }

        [DataMember(Name = "coreSummaryMetadata")]
        public CoreSummaryMetadata CoreSummaryMetadata
        {
            get;
            set;
        }

        [DataMember(Name = "coreSettings")]
        public CoreSettings CoreSettings
        {
            get;
            set;
        }

        [DataMember(Name = "repositoryConfiguration")]
        public RepositoryServiceConfiguration RepositoryConfiguration
        {
            get;
            set;
        }

        [DataMember(Name = "localMounts")]
        public LocalMountInfoCollection LocalMounts
        {
            get;
            private set;
        } 
    }
}
