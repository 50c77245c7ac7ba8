using System;
using Replay.Common.Contracts.Metadata;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Export;
using Replay.Common.Contracts.Metadata.VolumeGroups;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// This data contract contains general information about agent which is being stored in management database.
    /// </summary>
    [DataContract(Name = "agentDetailsInfo", Namespace = ServiceNS.ManagementService)]
    public class AgentDetailsInfo
    {
        /// <summary>
        /// Constructors do not run on deserialization. A received instance has null collections
        /// wherever the payload omits them.
        /// </summary>
        public AgentDetailsInfo()
        {
            // New instances start with empty, non-null collections. VolumesResidingOnNfs and
            // VolumesWithInvalidUsedCapacity are not initialized here and start as null.
            VolumeGroups = new VolumeGroupsCollection();
            VolumesAvailableForProtection = new VolumesCollection();
        }

        /// <summary>
        /// Date of last recovery point snapshot
        /// </summary>
        [DataMember(Name = "lastSnapshot", EmitDefaultValue = false)]
        public DateTime LastSnapshot { get; set; }
        /// <summary>
        /// Date of last Exchange mountability check
        /// </summary>
        [DataMember(Name = "lastExchangeMountCheck", EmitDefaultValue = false)]
        public DateTime LastExchangeMountabilityCheck { get; set; }
        /// <summary>
        /// Date of last Exchange checksum check
        /// </summary>
        [DataMember(Name = "lastExchangeChecksumCheck", EmitDefaultValue = false)]
        public DateTime LastExchangeChecksumCheck { get; set; }
        /// <summary>
        /// Date of last SQL Server attachability check
        /// </summary>
        [DataMember(Name = "lastSqlServerAttachabilityCheck", EmitDefaultValue = false)]
        public DateTime LastSqlServerAttachabilityCheck { get; set; }
        /// <summary>
        /// Date of last SQL Server log truncation
        /// </summary>
        [DataMember(Name = "lastSqlLogTruncation", EmitDefaultValue = false)]
        public DateTime LastSqlLogTruncation { get; set; }
        /// <summary>
        /// Date of last Exchange log truncation
        /// </summary>
        [DataMember(Name = "lastExchangeLogTruncation", EmitDefaultValue = false)]
        public DateTime LastExchangeLogTruncation { get; set; }
        /// <summary>
        /// Date of last Oracle log truncation
        /// </summary>
        [DataMember(Name = "lastOracleLogTruncation", EmitDefaultValue = false)]
        public DateTime LastOracleLogTruncation { get; set; }
        /// <summary>
        /// Date of last Oracle integrity check
        /// </summary>
        [DataMember(Name = "lastOracleIntegrityCheck", EmitDefaultValue = false)]
        public DateTime LastOracleIntegrityCheck { get; set; }
        /// <summary>
        /// General information about the agent
        /// </summary>
        [DataMember(Name = "info")]
        public AgentInfo Info { get; set; }
        /// <summary>
        /// Contains information about agent protection configuration
        /// </summary>
        [DataMember(Name = "protectionConfig")]
        public AgentProtectionConfiguration ProtectionConfiguration { get; set; }
        /// <summary>
        /// Protected machine metadata
        /// </summary>
        [DataMember(Name = "metadata")]
        public AgentMetadata Metadata { get; set; }
        /// <summary>
        /// Agent volume groups
        /// </summary>
        [DataMember(Name = "volumeGroups")]
        public VolumeGroupsCollection VolumeGroups { get; set; }
        /// <summary>
        /// Export status information
        /// </summary>
        [DataMember(Name = "exportStatusInfo")]
        public AgentExportStatusInfo ExportStatusInfo { get; set; }
        /// <summary>
        /// Error occured while connecting to the agent at last attempt
        /// </summary>
        [DataMember(Name = "lastConnectionError", EmitDefaultValue = false)]
        public WCFClientBase.ServerError LastConnectionError { get; set; }

        /// <summary>
        /// Initialized empty by the constructor for locally created instances.
        /// </summary>
        [DataMember(Name = "volumesAvailableForProtection")]
        public VolumesCollection VolumesAvailableForProtection { get; set; }

        /// <summary>
        /// Null unless set explicitly, since the constructor leaves it unset.
        /// </summary>
        [DataMember(Name = "volumesResidingOnNfs")]
        public VolumeNameCollection VolumesResidingOnNfs { get; set; }

        /// <summary>
        /// Null unless set explicitly, since the constructor leaves it unset.
        /// </summary>
        [DataMember(Name = "volumesWithInvalidUsedCapacity")]
        public VolumeNameCollection VolumesWithInvalidUsedCapacity { get; set; }

        /// <summary>
        /// Always serialized. A missing value deserializes as false.
        /// </summary>
        [DataMember(Name = "isSuitableForVirtualStandbyExport")]
        public bool IsSuitableForVirtualStandbyExport { get; set; }
    }
}
