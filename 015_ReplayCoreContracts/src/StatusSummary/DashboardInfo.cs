/*
 * Builds the dashboard data contract. Each agent gets one AgentDashboardInfo, and these are
 * gathered in AgentDashboardInfoCollection. DashboardInfo then bundles that collection with the
 * repository and phantom repository collections, fixing all three at construction through private
 * setters, so callers add items rather than swap lists. Every member has an explicit wire name,
 * often different from the property name, so renaming a property is harmless but changing a Name
 * value changes the format.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.Repositories;

    [DataContract(Name = "agentDashboardInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AgentDashboardInfo
    {
        [DataMember(Name = "id")]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// ParentClusterId and ParentAgentId are plain Guid values, so an unset parent reads as
        /// Guid.Empty rather than null.
        /// </summary>
        [DataMember(Name = "parentClusterId")]
        public Guid ParentClusterId
        {
            get;
            set;
        }

        [DataMember(Name = "parentAgentId")]
        public Guid ParentAgentId
        {
            get;
            set;
        }

        [DataMember(Name = "isCluster")]
        public bool IsCluster
        {
            get;
            set;
        }

        [DataMember(Name = "hostname")]
        public string HostName
        {
            get;
            set;
        }

        [DataMember(Name = "displayName")]
        public string DisplayName
        {
            get;
            set;
        }

        [DataMember(Name = "status")]
        public AgentStatus Status
        {
            get;
            set;
        }

        /// <summary>
        /// The timestamps and counts below are nullable, so null can be told apart from a real date
        /// or a zero. Their serialized names shorten recovery point to Rp.
        /// </summary>
        [DataMember(Name = "oldestRpUtcCreateTimestamp")]
        public DateTime? OldestRecoveryPointUtcCreateTimestamp
        {
            get;
            set;
        }

        [DataMember(Name = "newestRpUtcCreateTimestamp")]
        public DateTime? NewestRecoveryPointUtcCreateTimestamp
        {
            get;
            set;
        }

        /// <summary>
        /// uint? caps this count at 4,294,967,295, while the repository dashboard types use ulong?
        /// for their recovery point counts.
        /// </summary>
        [DataMember(Name = "recoveryPointCount")]
        public uint? RecoveryPointCount
        {
            get;
            set;
        }

        [DataMember(Name = "protectedDataBytes")]
        public ulong? ProtectedDataBytes
        {
            get;
            set;
        }

        [DataMember(Name = "repositoryName")]
        public string RepositoryName
        {
            get;
            set;
        }

        [DataMember(Name = "repositoryStatus")]
        public RepositoryStatus RepositoryStatus
        {
            get;
            set;
        }

        [DataMember(Name = "agentType")]
        public AgentType AgentType
        {
            get;
            set;
        }

        /// <summary>
        /// The three check counts are independent ints; nothing here ties passed plus failed to
        /// required.
        /// </summary>
        [DataMember(Name = "passedChecksCount")]
        public int PassedChecksCount
        {
            get;
            set;
        }

        [DataMember(Name = "failedChecksCount")]
        public int FailedChecksCount
        {
            get;
            set;
        }

        [DataMember(Name = "requiredChecksCount")]
        public int RequiredChecksCount
        {
            get;
            set;
        }

        [DataMember(Name = "isLicenseExpired")]
        public bool IsLicenseExpired
        {
            get;
            set;
        }

        [DataMember(Name = "isProtectionPaused")]
        public bool IsProtectionPaused
        {
            get;
            set;
        }

        [DataMember(Name = "inconsistentRecoveryPointsCount")]
        public int InconsistentRecoveryPointsCount
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Each element is serialized under the name agent.
    /// </summary>
    [CollectionDataContract(Name = "agentsDashboardInfo",
        ItemName = "agent",
        Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class AgentDashboardInfoCollection : Collection<AgentDashboardInfo>
    {
        public AgentDashboardInfoCollection()
            : base()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps source rather than copying it, and a null source throws
        /// ArgumentNullException.
        /// </summary>
        public AgentDashboardInfoCollection(System.Collections.Generic.IList<AgentDashboardInfo> source)
            : base(source)
        {
        }
    }

    [DataContract(Name = "dashboardInfo", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class DashboardInfo
    {
        /// <summary>
        /// Starts all three collections empty by delegating to the main constructor.
        /// </summary>
        public DashboardInfo()
            : this(new AgentDashboardInfoCollection(), new RepositoriesDashboardInfoCollection(), new O3EPhantomRepositoryDashboardInfoCollection())
        { }

        /// <summary>
        /// Stores the three collections as given with no null check, so passing null leaves that
        /// property null.
        /// </summary>
        public DashboardInfo(
            AgentDashboardInfoCollection agents,
            RepositoriesDashboardInfoCollection repositories,
            O3EPhantomRepositoryDashboardInfoCollection o3ePhantomRepositories)
        {
            Repositories = repositories;
            Agents = agents;
            O3EPhantomRepositories = o3ePhantomRepositories;
        }

        [DataMember(Name = "agents")]
        public AgentDashboardInfoCollection Agents
        {
            get;
            private set;
        }

        [DataMember(Name = "repositories")]
        public RepositoriesDashboardInfoCollection Repositories
        {
            get;
            private set;
        }

        [DataMember(Name = "o3ePhantomRepositories")]
        public O3EPhantomRepositoryDashboardInfoCollection O3EPhantomRepositories
        {
            get;
            private set;
        }
    }
}
