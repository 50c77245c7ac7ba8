namespace Replay.Common.Contracts.PowerShellExecution
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Agents;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.ShadowCopy;

    /// <summary>
    /// Base class for the strongly typed parameters of transfer PowerShell scripts.
    /// </summary>
    [KnownType(typeof(TransferPrescriptParameter))]
    [KnownType(typeof(TransferPostscriptParameter))]
    [DataContract(Name = "transferScriptParameterBase", Namespace = ContractNamespace.V_2010_05)]
    public abstract class TransferScriptParameterBase : PowerShellParameterValueBase
    {
        /// <summary>
        /// Gets or sets the names of the volumes included in the transfer.
        /// </summary>
        [DataMember(Name = "volumeNames")]
        public VolumeNameCollection VolumeNames { get; set; }

        /// <summary>
        /// Gets or sets the shadow copy type.
        /// </summary>
        [DataMember(Name = "shadowCopyType")]
        public ShadowCopyType ShadowCopyType { get; set; }

        /// <summary>
        /// Gets or sets the transfer configuration.
        /// </summary>
        [DataMember(Name = "transferConfig")]
        public AgentTransferConfigurationParameter TransferConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the storage configuration.
        /// </summary>
        [DataMember(Name = "storageConfig")]
        public AgentProtectionStorageConfigurationCommon StorageConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        [DataMember(Name = "key")]
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a base image is forced.
        /// </summary>
        [DataMember(Name = "forceBaseImage")]
        public bool ForceBaseImage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether logs are truncated.
        /// </summary>
        [DataMember(Name = "isLogTruncation")]
        public bool IsLogTruncation { get; set; }

        /// <summary>
        /// Gets or sets the latest epoch seen by the core.
        /// </summary>
        [DataMember(Name = "latestEpochSeenByCore")]
        public uint LatestEpochSeenByCore { get; set; }
    }
}
