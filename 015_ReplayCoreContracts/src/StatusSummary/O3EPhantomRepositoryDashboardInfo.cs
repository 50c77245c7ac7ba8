/*
 * Extends O3ERepositoryInfo with dashboard totals for protected data, agent count and recovery
 * points, and provides a collection type for lists of these entries.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.O3E.Phantom;

    [Serializable]
    [DataContract(Name = "o3ePhantomRepositoryDashboardInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class O3EPhantomRepositoryDashboardInfo : O3ERepositoryInfo
    {
        [DataMember(Name = "protectedData")]
        public ulong? ProtectedData { get; set; }

        /// <summary>
        /// Serialized as machines, while ProtectedData and RecoveryPointsCount travel as
        /// protectedData and recoveryPoints. All three are nullable, so null differs from zero.
        /// </summary>
        [DataMember(Name = "machines")]
        public ulong? AgentCount { get; set; }

        [DataMember(Name = "recoveryPoints")]
        public ulong? RecoveryPointsCount { get; set; }
    }

    [CollectionDataContract(Name = "o3ePhantomRepositoriesDashboardInfo",
        ItemName = "o3erepos",
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class O3EPhantomRepositoryDashboardInfoCollection : Collection<O3EPhantomRepositoryDashboardInfo>
    {
        public O3EPhantomRepositoryDashboardInfoCollection()
            : base()
        {
        }

        /// <summary>
        /// Wraps source instead of copying it; elements are serialized under the name o3erepos.
        /// </summary>
        public O3EPhantomRepositoryDashboardInfoCollection(System.Collections.Generic.IList<O3EPhantomRepositoryDashboardInfo> source)
            : base(source)
        {
        }
    }
}
