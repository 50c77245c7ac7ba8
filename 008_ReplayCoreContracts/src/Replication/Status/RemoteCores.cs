/*
 * Describes a core's replication partners: lists of master and slave remote cores, each with a
 * pairing state, contact data and a list of per-agent entries. RemoteCoreAgentInfoStatus holds an
 * agent's replication settings and flags. RemoteCoreAgentInfo extends it with job info, timestamps
 * and availability, and it is registered as a known type so it can travel where the status type is
 * declared. Both types define equality and hashing over matching field sets, and the derived type
 * chains to the base comparison. Slave entries add reachability and error data; master entries add
 * a certificate thumbprint and a sync flag.
 */
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Replication.Pairing;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Core.Contracts.Replication.Status
{
    [DataContract(Name = "remoteCores", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteCores
    {
        #region Attributes

        /// <summary>
        /// Both lists have private setters: they are created in the constructor, and callers add to
        /// them in place.
        /// </summary>
        [DataMember(Name = "masters")]
        public RemoteMasterCoreInfoCollection Masters { get; private set; }

        [DataMember(Name = "slaves")]
        public RemoteSlaveCoreInfoCollection Slaves { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// When an object comes from the data contract serializer, this constructor is not run, so
        /// a payload without masters or slaves leaves that list null.
        /// </summary>
        public RemoteCores()
        {
            Masters = new RemoteMasterCoreInfoCollection();
            Slaves = new RemoteSlaveCoreInfoCollection();
        }

        #endregion
    }

    /// <summary>
    /// Data contract list of master entries, as held by RemoteCores.Masters.
    /// </summary>
    [CollectionDataContract(Name = "remoteMasterCores", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteMasterCoreInfoCollection : Collection<RemoteMasterCoreInfo> { }

    #region Remote Core Agent Info classes

    /// <summary>
    /// One agent as seen from a remote core. It adds to the base status the current job, the
    /// replication and seed timestamps, the failover and availability flags and the agent type.
    /// </summary>
    [Serializable]
    [DataContract(Name = "remoteCoreAgent", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteCoreAgentInfo : RemoteCoreAgentInfoStatus
    {
        /// <summary>
        /// [NonSerialized] keeps the job info out of binary serialization under [Serializable],
        /// while the JobInfo property still carries it as a data member. The explicit backing field
        /// is needed because that attribute applies only to fields.
        /// </summary>
        [NonSerialized]
        private Core.Contracts.BackgroundJobs.Replication.ShortenBackgroundJobInfo _jobInfo;

        /// <summary>
        /// EmitDefaultValue = false leaves jobInfo out of the output when it is null.
        /// </summary>
        [DataMember(Name = "jobInfo", EmitDefaultValue = false)]
        public Core.Contracts.BackgroundJobs.Replication.ShortenBackgroundJobInfo JobInfo
        {
            get { return _jobInfo; }
            set { _jobInfo = value; }
        }

        [DataMember(Name = "lastReplicatedRecoveryPointTimestamp")]
        public DateTime LastReplicatedRecoveryPointTimestamp { get; set; }

        [DataMember(Name = "remoteCoreId")]
        public Guid RemoteCoreId { get; set; }

        [DataMember(Name = "lastSeededRecoveryPointTimestamp")]
        public DateTime LastSeededRecoveryPointTimestamp { get; set; }

        [DataMember(Name = "isReplicationAvailable")]
        public bool IsReplicationAvailable { get; set; }

        [DataMember(Name = "canBeFailover")]
        public bool CanBeFailover { get; set; }

        [DataMember(Name = "agentType")]
        public Core.Contracts.Agents.AgentType AgentType { get; set; }

        /// <summary>
        /// Compares this type's own fields first, then the status fields through the base
        /// comparison. JobInfo is not compared, so two entries that differ only in their current
        /// job are equal.
        /// </summary>
        public bool Equals(RemoteCoreAgentInfo other)
        {
            if (other == null)
                return false;
            // DateTime.Equals compares ticks only, so timestamps with a different Kind but the
            // same ticks count as equal.
            return
                DateTime.Equals(LastReplicatedRecoveryPointTimestamp,
                    other.LastReplicatedRecoveryPointTimestamp) &&
                DateTime.Equals(LastSeededRecoveryPointTimestamp, other.LastSeededRecoveryPointTimestamp) &&
                RemoteCoreId == other.RemoteCoreId && CanBeFailover == other.CanBeFailover &&
                IsReplicationAvailable == other.IsReplicationAvailable && AgentType == other.AgentType &&
                base.Equals(other);
        }

        public override bool Equals(object obj)
        {
            // A null argument, or one that is not a RemoteCoreAgentInfo, becomes null through as
            // and so compares unequal.
            return Equals(obj as RemoteCoreAgentInfo);
        }

        public override int GetHashCode()
        {
            // Folds the base hash together with the same six fields that Equals compares. It
            // multiplies by 397 before each XOR, so the order of the fields affects the result.
            // JobInfo is left out to stay consistent with Equals.
            return ((((((((base.GetHashCode() * 397 ^ LastReplicatedRecoveryPointTimestamp.GetHashCode()) * 397
                         ) ^ LastSeededRecoveryPointTimestamp.GetHashCode()) * 397 ^
                      RemoteCoreId.GetHashCode()) * 397 ^
                     CanBeFailover.GetHashCode()) * 397 ^ IsReplicationAvailable.GetHashCode()) * 397 ^
                   AgentType.GetHashCode()));
        }
    }

    [Serializable]
    [CollectionDataContract(Name = "remoteCoreAgents", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteCoreAgentInfoCollection : Collection<RemoteCoreAgentInfo> { }

    /// <summary>
    /// KnownType lets a RemoteCoreAgentInfo be serialized and read back where this base type is
    /// declared.
    /// </summary>
    [Serializable]
    [DataContract(Name = "remoteCoreAgentInfoStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(RemoteCoreAgentInfo))]
    public class RemoteCoreAgentInfoStatus
    {
        #region Attributes

        [DataMember(Name = "agentInfo")]
        public ReplicatedAgentInfo AgentInfo { get; set; }

        [DataMember(Name = "status")]
        public ReplicationPairingState PairingState { get; set; }

        [DataMember(Name = "parentClusterAgentId")]
        public Guid ParentClusterAgentId { get; set; }

        [DataMember(Name = "isCluster")]
        public bool IsCluster { get; set; }

        [DataMember(Name = "pauseReplication")]
        public bool PauseReplication { get; set; }

        /// <summary>
        /// Members that have an Order are written after those without one, in ascending Order. The
        /// Order 2, 3 and 4 members therefore follow the unordered ones on the wire.
        /// </summary>
        [DataMember(Name = "freeSpace", Order = 2)]
        public UInt64 FreeSpace { get; set; }

        [DataMember(Name = "remotePauseReplication", Order = 2)]
        public bool RemotePauseReplication { get; set; }

        [DataMember(Name = "disabledUntilRemoteCoreUpgrade")]
        public bool DisabledUntilRemoteCoreUpgrade { get; set; }

        [DataMember(Name = "resumeReplicationAfterUpgrade")]
        public bool ResumeReplicationAfterUpgrade { get; set; }

        [DataMember(Name = "isOutgoingReplicationAvailable", Order = 2)]
        public bool IsOutgoingReplicationAvailable { get; set; }

        [DataMember(Name = "isAbandonedByMaster", Order = 2)]
        public bool IsAbandonedByMaster { get; set; }

        #region Request force replication

        /// <summary>
        /// requestForceReplication member
        /// May be requested when replication data are extremally wrong
        /// As for long time performance reasons each of recovery points have flags isReplicated and isManagedByReplication
        /// Occasionaly became wrong. Replication seed is able to detect such situation and after pairing is able to mark such collection of recovery points 
        /// as a pending for replicating instead of replicatating of new recovery points only; this saves long time of posible unecessary replication
        /// This option limits such feature and requests always replication of new recovery points of agent
        /// </summary>
        [DataMember(Name = "requestForceReplication", Order = 2)]
        public bool RequestForceReplication { get; set; }

        /// <summary>
        /// Like RequestForceReplication, this flag takes part in both equality and hashing.
        /// </summary>
        [DataMember(Name = "requestForceFixOrphansReplication", Order = 2)]
        public bool RequestForceFixOrphansReplication { get; set; }
        #endregion

        /// <summary>
        /// Kept in the contract although marked obsolete. Both constructors set it to
        /// AllAfterLastReplicated, and it is left out of equality and hashing.
        /// </summary>
        [Obsolete("always the same (AllAfterLastReplicated)")]
        [DataMember(Name = "replicationMode", Order = 2)]
        public ReplicationMode ReplicationMode { get; set; }

        [DataMember(Name = "encryptionKeyId")]
        public string EncryptionKeyId { get; set; }

        [DataMember(Name = "enableSafeDataStoring")]
        public bool EnableSafeDataStoring { get; set; }

        /// <summary>
        /// Marked obsolete and never set by the constructors, so it stays false unless assigned. It
        /// is not compared.
        /// </summary>
        [Obsolete("always support")]
        [DataMember(Name = "supportRollup", Order = 2)]
        public bool SupportRollup { get; set; }

        [DataMember(Name = "machineFlags", Order = 3)]
        public MachineFlags MachineFlags { get; set; }

        [DataMember(Name = "parentAgentId", Order = 4)]
        public Guid ParentAgentId { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with an empty agent info, AllAfterLastReplicated mode and an Unknown pairing
        /// state; every other member keeps its type default.
        /// </summary>
        public RemoteCoreAgentInfoStatus()
        {
            AgentInfo = new ReplicatedAgentInfo();
            ReplicationMode = ReplicationMode.AllAfterLastReplicated;
            PairingState = ReplicationPairingState.Unknown;
        }

        /// <summary>
        /// Takes the given agent info as is, and it may be null; both Equals and GetHashCode handle
        /// a null AgentInfo.
        /// </summary>
        public RemoteCoreAgentInfoStatus(ReplicatedAgentInfo agentInfo)
        {
            AgentInfo = agentInfo;
            ReplicationMode = ReplicationMode.AllAfterLastReplicated;
            PairingState = ReplicationPairingState.Unknown;
        }

        #endregion

        /// <summary>
        /// When called on a plain status object, this compares only the status fields, even if obj
        /// is a RemoteCoreAgentInfo. Anything not of this type becomes null and compares unequal.
        /// </summary>
        public override bool Equals(object obj) {                 
            return Equals(obj as RemoteCoreAgentInfoStatus);
        }

        public override int GetHashCode()
        {
            // unchecked lets the repeated multiplication by 397 wrap on overflow instead of
            // throwing in a checked build.
            unchecked {
                // A null AgentInfo or EncryptionKeyId contributes 0. Each step multiplies the
                // running value by 397 and then XORs in the next field. For example, starting from
                // 0, the first step yields (int)PairingState.
                var hashCode = (AgentInfo != null ? AgentInfo.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (int)PairingState;
                hashCode = (hashCode * 397) ^ ParentClusterAgentId.GetHashCode();
                hashCode = (hashCode * 397) ^ IsCluster.GetHashCode();
                hashCode = (hashCode * 397) ^ PauseReplication.GetHashCode();
                hashCode = (hashCode * 397) ^ FreeSpace.GetHashCode();
                hashCode = (hashCode * 397) ^ RemotePauseReplication.GetHashCode();
                hashCode = (hashCode * 397) ^ RequestForceReplication.GetHashCode();
                hashCode = (hashCode * 397) ^ RequestForceFixOrphansReplication.GetHashCode();
                hashCode = (hashCode * 397) ^ (EncryptionKeyId != null ? EncryptionKeyId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ MachineFlags.GetHashCode();
                hashCode = (hashCode * 397) ^ ParentAgentId.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// other == null is a reference check, since this type defines no == operator. AgentInfo
        /// goes through the static object.Equals, which handles nulls before calling AgentInfo's
        /// Equals. The upgrade, outgoing-availability, abandonment, safe-storing, mode and rollup
        /// members are not compared, which matches GetHashCode.
        /// </summary>
        protected bool Equals(RemoteCoreAgentInfoStatus other)
        {
            if (other == null)
                return false;

            return Equals(AgentInfo, other.AgentInfo) && PairingState == other.PairingState && ParentClusterAgentId == other.ParentClusterAgentId
                && IsCluster == other.IsCluster && PauseReplication == other.PauseReplication
                && FreeSpace == other.FreeSpace && RemotePauseReplication == other.RemotePauseReplication
                && RequestForceReplication == other.RequestForceReplication
                && RequestForceFixOrphansReplication == other.RequestForceFixOrphansReplication
                && EncryptionKeyId == other.EncryptionKeyId
                && MachineFlags == other.MachineFlags && ParentAgentId == other.ParentAgentId
                ;
        }
    }

    #endregion

    #region Remote core info classes

    /// <summary>
    /// Common data for a paired remote core, on top of the core summary: pairing state, whether it
    /// was requested, contact details, comments and the agents it replicates.
    /// </summary>
    [DataContract(Name = "remoteCoreInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteCoreInfo : RemoteCoreSummaryInfo
    {
        #region Attributes

        [DataMember(Name = "state")]
        public ReplicationPairingState State { get; set; }

        [DataMember(Name = "wasRequested")]
        public bool WasRequested { get; set; }

        [DataMember(Name = "emailAddress")]
        public string EmailAddress { get; set; }

        [DataMember(Name = "customerId")]
        public string CustomerId { get; set; }

        [DataMember(Name = "comments")]
        public string Comments { get; set; }

        [DataMember(Name = "agents")]
        public RemoteCoreAgentInfoCollection Agents { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Only the agent list gets a default; the string members stay null until set.
        /// </summary>
        public RemoteCoreInfo()
        {
            this.Agents = new RemoteCoreAgentInfoCollection();
        }

        #endregion
    }

    /// <summary>
    /// Master-side entry that adds the client certificate thumbprint and a sync flag. The flag's
    /// wire name, IsInSyncState, is capitalized unlike the other members, and changing it changes
    /// the contract.
    /// </summary>
    [DataContract(Name = "remoteMasterCore", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteMasterCoreInfo : RemoteCoreInfo
    {
        #region Attributes
        [DataMember(Name = "clientCertificateThumbprint")]
        public string ClientCertificateThumbprint { get; set; }

        [DataMember(Name = "IsInSyncState")]
        public bool IsInSyncState { get; set; }
        #endregion
    }

    /// <summary>
    /// Slave-side entry that adds its Uri, an error detail object and a reachability flag.
    /// </summary>
    [DataContract(Name = "remoteSlaveCoreInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteSlaveCoreInfo : RemoteCoreInfo
    {
        #region Attributes

        [DataMember(Name = "uri")]
        public Uri Uri { get; set; }

        [DataMember(Name = "errorDetails")]
        public ServerError ErrorDetails { get; set; }

        [DataMember(Name = "isReachable")]
        public bool IsReachable { get; set; }

        #endregion
    }

    /// <summary>
    /// Data contract list of slave entries, as held by RemoteCores.Slaves. Like the master list, it
    /// has no [Serializable] attribute.
    /// </summary>
    [CollectionDataContract(Name = "remoteSlaveCores", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteSlaveCoreInfoCollection : Collection<RemoteSlaveCoreInfo> { }

    #endregion
}
