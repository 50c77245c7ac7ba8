using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Replay.Common.Contracts.Repositories;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Info about recovery points for recovery points list. Keep in mind that
    /// grid can sort on all description columns and need all data in browser.
    /// So all should be here to be able to sort.
    /// Holds some info. These will be updated as data is loaded through the snapshot handling
    /// </summary>
    [Serializable]
    [DataContract(Name = "agentRecoveryPointsInfoSettings", Namespace = ManagementApi.Namespace)]
    public class AgentRecoveryPointsInfoSettings
    {
        /// <summary>
        /// Gets or sets the name of the agent.
        /// </summary>
        /// <value>
        /// The name of the agent.
        /// </value>
        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        /// <summary>Gets or sets a value indicating whether this is EC2 instance.</summary>
        /// <value>true if this instance is instance of Amazon EC2 instance; otherwise, <c>false</c>.</value>
        [DataMember(Name = "isEC2Instance")]
        public bool IsEC2Instance { get; set; }

        /// <summary>
        /// Specifies count of the VM's recovery points
        /// </summary>
        [DataMember(Name = "recoveryPointCount")]
        public uint RecoveryPointCount { get; set; }

        /// <summary>
        /// Specifies the size of VM's data placed at recovery points 
        /// </summary>
        [DataMember(Name = "protectedDataBytes")]
        public ulong ProtectedDataBytes { get; set; }

        /// <summary>
        /// The newest date time timestamp of VM's recovery points
        /// </summary>
        [DataMember(Name = "newestTimeStamp")]
        public DateTime NewestDateTimestamp { get; set; }

        /// <summary>
        /// The oldest date time timestamp of VM's recovery points
        /// </summary>
        [DataMember(Name = "oldestTimeStamp")]
        public DateTime OldestDateTimestamp { get; set; }

        /// <summary>
        /// Specifies is repository encrypted
        /// </summary>
        [DataMember(Name = "isEncryptedByRepository")]
        public bool IsEncryptedByRepository { get; set; }

        /// <summary>
        /// Primary repository id
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>Primary repository name.</summary>
        [DataMember(Name = "repositoryName")]
        public string RepositoryName { get; set; }

        /// <summary>Type of primary repository (SAN/NAS).</summary>
        [DataMember(Name = "repositoryType")]
        public RepositoryType RepositoryType { get; set; }

        /// <summary>Secondary repository id.</summary>
        [DataMember(Name = "secondaryRepositoryId")]
        public Guid SecondaryRepositoryId { get; set; }

        /// <summary>Secondary repository name.</summary>
        [DataMember(Name = "secondaryRepositoryName")]
        public string SecondaryRepositoryName { get; set; }

        /// <summary>Type of secondary repository (SAN/NAS).</summary>
        [DataMember(Name = "secondaryRepositoryType")]
        public RepositoryType SecondaryRepositoryType { get; set; }
    }
}
