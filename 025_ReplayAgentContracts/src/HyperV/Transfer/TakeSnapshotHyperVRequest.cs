namespace Replay.Agent.Contracts.HyperV.Transfer
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Runtime.Serialization;

    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Contracts.Transfer;
    using Replay.Common.Contracts.Virtualization.HyperV;

    /// <summary>
    /// Defines request sent to agent from core containing information about snapshot.
    /// </summary>
    [DataContract(Name = "takeSnapshotHyperVRequest", Namespace = "http://vendor.example/management/api/2010/05")]
    public class TakeSnapshotHyperVRequest : TakeSnapshotRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TakeSnapshotHyperVRequest" /> class.
        /// </summary>
        public TakeSnapshotHyperVRequest()
        {
            // The four collections owned by the Hyper-V request start empty. ClusterAgentsIds and
            // HyperVSnapshotConfiguration are not set here and stay null until assigned.
            this.SharedDiskOwners = new Collection<Guid>();
            this.SharedDiskPaths = new Collection<string>();
            this.LastExcludedFiles = new ExcludedFilesCollection();
            this.VolumeFiles = new VolumeFilesCollection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TakeSnapshotHyperVRequest"/> class.
        /// </summary>
        ///
        /// <param name="baseRequest"> The base request. </param>
        public TakeSnapshotHyperVRequest(TakeSnapshotRequest baseRequest)
            : this()
        {
            // These lines copy the base request field by field, and collection properties such as
            // Volumes and ExcludedVssWriterIds are shared by reference with baseRequest, not
            // duplicated. Changes to them through either object are visible through both. A member
            // added to TakeSnapshotRequest must be added here as well, or Hyper-V requests will
            // drop it. A null baseRequest throws on this first access.
            this.EnableVerification = baseRequest.EnableVerification;
            this.ExcludedVssWriterIds = baseRequest.ExcludedVssWriterIds;
            this.Id = baseRequest.Id;
            this.Key = baseRequest.Key;
            this.LatestEpochSeenByCore = baseRequest.LatestEpochSeenByCore;
            this.LogTruncationRequest = baseRequest.LogTruncationRequest;
            this.NetworkReadTimeout = baseRequest.NetworkReadTimeout;
            this.NetworkWriteTimeout = baseRequest.NetworkWriteTimeout;
            this.PerformDirectToTargetTransfer = baseRequest.PerformDirectToTargetTransfer;
            this.PerformCloudTransfer = baseRequest.PerformCloudTransfer;
            this.ShadowCopyType = baseRequest.ShadowCopyType;
            this.SkipTargetComponents = baseRequest.SkipTargetComponents;
            this.TransferDataServerPort = baseRequest.TransferDataServerPort;
            this.TransferTimeout = baseRequest.TransferTimeout;
            this.Volumes = baseRequest.Volumes;
            this.VssProviderId = baseRequest.VssProviderId;
            this.VssRetryCount = baseRequest.VssRetryCount;
            this.VssSecondsRetryDelay = baseRequest.VssSecondsRetryDelay;
            this.TransferEncryptionKey = baseRequest.TransferEncryptionKey;
            this.ExcludedFilesSettings = baseRequest.ExcludedFilesSettings;
        }

        /// <summary>
        /// Gets or sets the internal volumes ids.
        /// </summary>
        ///
        /// <value>
        /// The internal volumes ids.
        /// </value>
        [DataMember(Name = "internalIds")]
        public VolumeFilesCollection VolumeFiles { get; set; }

        /// <summary>
        /// Gets or sets virtual machine id.
        /// </summary>
        /// <value>
        /// The virtual machine id.
        /// </value>
        [DataMember(Name = "virtualMachineId")]
        public Guid VirtualMachineId { get; set; }

        /// <summary>
        /// Gets or sets hyper v snapshot configuration.
        /// </summary>
        /// <value>
        /// The hyper v snapshot configuration.
        /// </value>
        [DataMember(Name = "hyperVSnapshotConfiguration")]
        public HyperVSnapshotConfiguration HyperVSnapshotConfiguration { get; set; }

        /// <summary>
        /// Gets or sets the shared disk owners.
        /// </summary>
        /// <value>
        /// The shared disk owners.
        /// </value>
        [DataMember(Name = "sharedDiskOwners")]
        public Collection<Guid> SharedDiskOwners { get; set; }

        /// <summary>
        /// Gets or sets the shared disk paths.
        /// </summary>
        /// <value>
        /// The shared disk paths.
        /// </value>
        [DataMember(Name = "sharedDiskPaths")]
        public Collection<string> SharedDiskPaths { get; set; }

        /// <summary>
        /// Gets or sets the identifier for the agent.
        /// </summary>
        ///
        /// <value>
        /// The agent id.
        /// </value>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the agents participating in this cluster snapshot.
        /// </summary>
        ///
        /// <value>
        /// The identifiers of the agents participating in this cluster snapshot.
        /// </value>
        [DataMember(Name = "clusterAgentsIds")]
        public ClusterAgentIdsCollection ClusterAgentsIds { get; set; }

        /// <summary>
        /// Gets or sets list of replay excluded files.
        /// </summary>
        [DataMember(Name = "lastExcludedFiles")]
        public ExcludedFilesCollection LastExcludedFiles { get; set; }
    }
}
