namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    using Common.Contracts.Metadata.Storage;
    using Common.Contracts.Rollback;

    using BackgroundJobs;
    using Resources;
    using global::Cloud.Common.Contracts.Storage;

    /// <summary>
    /// Top-level rollback job; holds source-to-target maps, mount settings and cloud options.
    /// </summary>
    [DataContract(Name = "rollbackRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollbackJobRequest : BackgroundJobRequest, ICloudBackgroundJob
    {
        /// <summary>
        /// The maps and the cloud id list are created empty so they are never null after
        /// construction; AutoPartitionInputs is left null.
        /// </summary>
        public RollbackJobRequest()
        {
            this.SourceTargetVolumesMap = new VolumeImageToVolumeNameMap();
            this.SourceTargetDisksMap = new VolumeImageToDiskNameMap();

            // Same default mount root as AutoPartitionRequest; the two should stay in agreement.
            this.BaseMountPointPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RalriDor", "MountPoints");

            this.CloudVolumeImageIds = new CloudVolumeImageIdsCollection();
        }

        /// <summary>
        /// Gets or sets the recovery point ID of the recovery point to roll back.
        /// </summary>
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        [DataMember(Name = "recoveryPointCoreId")]
        public Guid RecoveryPointCoreId { get; set; }

        /// <summary>
        /// Gets or sets the rollback target information.
        /// </summary>
        [DataMember(Name = "target")]
        public RollbackTarget Target { get; set; }

        /// <summary>
        /// Maps each source volume image to a target volume name.
        /// </summary>
        [DataMember(Name = "sourceTargetVolumesMap")]
        public VolumeImageToVolumeNameMap SourceTargetVolumesMap { get; set; }

        [DataMember(Name = "enableInstant")]
        public bool EnableInstant { get; set; }

        [DataMember(Name = "forceDismount")]
        public bool ForceDismount { get; set; }

        /// <summary>
        /// The wire name is shouldRemount while the property is AutoRemountDatabases; keep the wire
        /// name stable.
        /// </summary>
        [DataMember(Name = "shouldRemount")]
        public bool AutoRemountDatabases { get; set; }

        [DataMember(Name = "autoPartitionInputs")]
        public AutoPartitionDisksAndVolumes AutoPartitionInputs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the source system volume should be rolled back as bootable
        /// or not.
        /// </summary>
        [DataMember(Name = "SystemVolumeAsBootable")]
        public bool SystemVolumeAsBootable { get; set; }

        /// <summary>
        /// The wire name says shutdown while the property says stop; keep the wire name stable.
        /// </summary>
        [DataMember(Name = "forceShutdownExchangeServer")]
        public bool ForceStopExchangeServer { get; set; }

        [DataMember(Name = "autoRestartExchangeServer")]
        public bool AutoRestartExchangeServer { get; set; }     

        /// <summary>
        /// Maps each source volume image to a target disk name, for disk-level rollback.
        /// </summary>
        [DataMember(Name = "sourceTargetDisksMap")]
        public VolumeImageToDiskNameMap SourceTargetDisksMap { get; set; }

        /// <summary>
        /// Gets or sets the base mount point path. Every rollback target volume will be mounted
        /// in a sub-folder of this folder.
        /// </summary>
        [DataMember(Name = "baseMountPointPath")]
        public string BaseMountPointPath { get; set; }
        
        /// <summary>
        /// Cloud related state. True when Rollback is initialized from the cloud.
        /// </summary>
        [DataMember(Name = "isTriggeredFromCloud")]
        public bool IsTriggeredFromCloud { get; set; }

        /// <summary>
        /// List of Cloud Volume Image Ids
        /// </summary>
        [DataMember(Name = "cloudVolumeImageIds")]
        public CloudVolumeImageIdsCollection CloudVolumeImageIds { get; private set; }

        /// <summary>
        /// Cloud recovery point id 
        /// </summary>
        [DataMember(Name = "cloudRecoveryPointId")]
        public RecoveryPointId CloudRecoveryPointId { get; set; }

        /// <summary>
        /// Protect archive recovery point encryption key pass phrase
        /// </summary>
        [DataMember(Name = "encryptionKeyPassphrase")]
        public string EncryptionKeyPassphrase { get; set; }

        /// <summary>
        /// Agentless restore options
        /// </summary>
        [DataMember(Name="storageProfileRestoreConfiguration")]
        public AgentlessVirtualMachineRollbackOptions AgentlessRestoreOptions { get; set; }

        /// <summary>
        /// A job involves an agent if the base says so or if the agent is the rollback target;
        /// Target must be set before this is called.
        /// </summary>
        public override bool InvolvesAgentId(Guid agentId)
        {
            return base.InvolvesAgentId(agentId) || this.Target.AgentId == agentId;
        }
    }
}
