using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Info about agent.
    /// Holds some info. These will be updated as data is loaded through the snapshot handling
    /// </summary>
    [DataContract(Name = "agentInfoSummary", Namespace = ManagementApi.Namespace)]
    public class AgentInfoSummary
    {
        /// <summary>
        /// Backing field for Id, so that the setter can also seed RealId.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// These collections are created only for instances built in code. Deserialization does not
        /// run constructors, and NodesInfo, VirtualMachinesInfo and SlaveCoreSummaryInfo have
        /// private setters. Without these members in the payload they stay null after
        /// deserialization.
        /// </summary>
        public AgentInfoSummary()
        {
            NodesInfo = new AgentInfoSummaryCollection();
            VirtualMachinesInfo = new AgentInfoSummaryCollection();
            MasterCoreSummaryInfo = new Replay.Core.Contracts.Replication.ReplicationCoreSummaryInfo();
            SlaveCoreSummaryInfo = new Replay.Core.Contracts.Replication.ReplicationCoreSummaryInfoCollection();
        }

        /// <summary>
        /// Property only for read virtual machine id (agent id).
        /// Use <see cref="RealId"/> to read or write on client. 
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id
        {
            get
            {
                return _id;
            }

            // The first non-empty Id also becomes RealId, but only while RealId is still
            // Guid.Empty. Later Id changes leave RealId alone.
            set
            {
                // Member order during deserialization decides the outcome. If "id" is read before
                // "realId", the incoming realId then overwrites the copied value. Setting Id to
                // Guid.Empty copies nothing useful, because RealId stays empty.
                if (RealId == default(Guid))
                {
                    // Example: a new summary with Id set to G gets RealId G. If RealId is then set
                    // to H and Id to K, RealId stays H.
                    RealId = value;
                }

                // Stored whether or not RealId was updated.
                _id = value;
            }
        }

        /// <summary>
        /// The unique identifier of the object
        /// </summary>
        [DataMember(Name = "realId")]
        public Guid RealId { get; set; }

        /// <summary>
        /// The containing cluster id
        /// </summary>
        [DataMember(Name = "parentClusterId")]
        public Guid ParentClusterId { get; set; }

        /// <summary>
        /// The parent agent id
        /// </summary>
        [DataMember(Name = "parentAgentId")]
        public Guid ParentAgentId { get; set; }

        /// <summary> Gets or sets a value indicating whether this is a cluster agent.  Cluster agents do not have volume agents. </summary>
        /// <value> true if this instance is cluster; otherwise, <c>false</c>. </value>
        [DataMember(Name = "isCluster")]
        public bool IsCluster { get; set; }

        /// <summary>
        /// The descriptor of an agent with its id and settings
        /// </summary>
        [DataMember(Name = "descriptor")]
        public AgentDescriptor Descriptor { get; set; }

        /// <summary>
        /// Display name of agent. Can be editable.
        /// </summary>
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets agent agent type.
        /// </summary>
        [DataMember(Name = "agentType")]
        public AgentType AgentType { get; set; }

        /// <summary>Gets or sets the machine flags.</summary>
        /// <value>The machine flags.</value>
        [DataMember(Name = "machineFlags")]
        public MachineFlags MachineFlags { get; set; }

        /// <summary>Gets or sets a value indicating whether this object will contain only recovery points.</summary>
        /// <value>true if recovery points only flag is set; otherwise, <c>false</c>.</value>
        [DataMember(Name = "recoveryPointsOnly")]
        public bool RecoveryPointsOnly { get; set; }

        /// <summary>Gets or sets the master core summary info.</summary>
        /// <value>The master core summary info.</value>
        [DataMember(Name = "masterCoreSummaryInfo")]
        public Replay.Core.Contracts.Replication.ReplicationCoreSummaryInfo MasterCoreSummaryInfo { get; set; }

        /// <summary>Gets the slave core summary infos.</summary>
        /// <value>The slave core summary infos.</value>
        [DataMember(Name = "slaveCoreSummaryInfo")]
        public Replay.Core.Contracts.Replication.ReplicationCoreSummaryInfoCollection SlaveCoreSummaryInfo { get; private set; }

        /// <summary>
        /// The replication pairing state
        /// </summary>
        [DataMember(Name = "pairingState")]
        public Replay.Core.Contracts.Replication.Pairing.ReplicationPairingState ReplicationPairingState { get; set; }

        /// <summary>Gets or sets Agent status.</summary>
        /// <value>The status.</value>
        [DataMember(Name = "agentStatus")]
        public AgentStatus AgentStatus { get; set; }

        /// <summary>Gets or sets a value indicating whether is protection paused.</summary>
        /// <value>The is paused.</value>
        [DataMember(Name = "isProtectionPaused")]
        public bool IsProtectionPaused { get; set; }

        /// <summary> Gets or sets a value indicating when protection is paused until license upgrade. </summary>
        /// <value> true if protection is paused, false if protection is not paused or paused not until license upgrade. </value>
        [DataMember(Name = "pausedUntilUpgrade")]
        public bool PausedUntilUpgrade { get; set; }

        /// <summary>Gets or sets a value indicating whether is license expired.</summary>
        /// <value>The is license expired.</value>
        [DataMember(Name = "isLisenceExpired")]
        public bool IsLicenseExpired { get; set; }

        /// <summary>Gets or sets the attached sub-agents.</summary>
        /// <value>The attached agents.</value>
        [DataMember(Name = "nodesInfo")]
        public AgentInfoSummaryCollection NodesInfo { get; private set; }

        /// <summary>Gets or sets virtual machines info.</summary>
        [DataMember(Name = "virtualMachinesInfo")]
        public AgentInfoSummaryCollection VirtualMachinesInfo { get; private set; }

        /// <summary>Gets or sets the timestamp for the last snapshot.</summary>
        /// <value>The time of the last snapshot.</value>
        [DataMember(Name = "lastSnapshot", EmitDefaultValue = false)]
        public DateTime LastSnapshot { get; set; }

        /// <summary>Gets or sets the timestamp of the next scheduled snapshot.</summary>
        /// <value>The time of the next scheduled snapshot.</value>
        [DataMember(Name = "nextSnapshot", EmitDefaultValue = false)]
        public DateTime NextSnapshot { get; set; }

        /// <summary>Gets a value indicating whether this object has an encryption key.</summary>
        /// <value>true if this instance has an encryption key; otherwise, false.</value>
        [DataMember(Name = "hasEncryptionKey")]
        public bool HasEncryptionKey { get; set; }

        /// <summary>Gets or sets the agent version.</summary>
        /// <value>The version.</value>
        [DataMember(Name = "version")]
        public System.Version Version { get; set; }

        /// <summary>Gets a name which can be used for logging.</summary>
        /// <value>The name for log.</value>
        public string NameForLog
        {
            // Not a data member, so it is never serialized. It is rebuilt from the current
            // DisplayName and Id each time it is read.
            get
            {
                // Invariant culture keeps log lines identical across locales. A null DisplayName
                // formats as empty, for example "(id=…)".
                return string.Format(CultureInfo.InvariantCulture, "{0}(id={1})", DisplayName, Id);
            }
        }

        /// <summary>
        /// If true, this agent can be used as a source for a virtual standby export
        /// </summary>
        [DataMember(Name = "isSuitableForVirtualStandbyExport")]
        public bool IsSuitableForVirtualStandbyExport { get; set; }

        /// <summary>
        /// States of agent licenses.
        /// </summary>
        [DataMember(Name = "licenseStates")]
        public Replay.Core.Contracts.Licensing.AgentLicenseStates LicenseStates { get; set; }

        /// <summary>
        /// Gets or sets info about repository used to store recovery points and filenames of recovery points.
        /// </summary>
        [DataMember(Name = "RepositoryInfo")]
        public Replay.Core.Contracts.Repositories.RepositorySummaryInfo RepositoryInfo { get; set; }

    }
}
