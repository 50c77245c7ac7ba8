namespace Replay.Common.Contracts.PowerShellExecution
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Transfer;

    /// <summary>
    /// A strongly typed parameter, to be used for appending the "-postscript" switch to ProcessPrimungBackup.ps1 script parameter.
    /// </summary>
    [DataContract(Name = "transferPostscriptParameter", Namespace = ContractNamespace.V_2010_05)]
    public sealed class TransferPostscriptParameter : TransferScriptParameterBase
    {
        /// <summary>
        /// Gets or sets a GUID uniquely identifying the snapshot set.
        /// </summary>
        [DataMember(Name = "snapshotSetId")]
        public Guid SnapshotSetId { get; set; }

        /// <summary>
        /// Gets or sets URIs of source transfer data servers, to be used on the PowerShell side to identify the endpoints to transfer source data. Ignored in prescript scenario.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Original DataMember name.")]
        [DataMember(Name = "id")]
        public VolumeSnapshotInfoDictionary VolumeSnapshots { get; set; }
    }
}
