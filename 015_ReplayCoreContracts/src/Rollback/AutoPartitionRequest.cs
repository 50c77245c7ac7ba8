namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Common.Contracts.Metadata.Storage;
    using Resources;
    using global::Cloud.Common.Contracts.Storage;

    /// <summary>
    /// Request to auto-partition a target for rollback, from either a local or a cloud recovery
    /// point.
    /// </summary>
    [DataContract(Name = "autoPartitionRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AutoPartitionRequest
        {
        public AutoPartitionRequest()
        {
            // Inputs start empty instead of null, so callers can add to them directly.
            this.AutoPartitionInputs = new AutoPartitionDisksAndVolumes();

            // The default mount root is a fixed folder under the machine-wide application data
            // directory; each target volume mounts beneath it.
            this.BaseMountPointPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RalriDor", "MountPoints");
            this.IsCloudRecoveryPoint = false;
        }

        /// <summary>
        /// Gets or sets the recovery point ID of the recovery point to roll back.
        /// </summary>
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        /// <summary>
        /// Cloud recovery point id 
        /// </summary>
        [DataMember(Name = "cloudRecoveryPointId")]
        public RecoveryPointId CloudRecoveryPointId { get; set; }

        [DataMember(Name = "recoveryPointCoreId")]
        public Guid RecoveryPointCoreId { get; set; }

        /// <summary>
        /// Gets or sets the rollback target information.
        /// </summary>
        [DataMember(Name = "target")]
        public RollbackTarget Target { get; set; }

        [DataMember(Name = "autoPartitionInputs")]
        public AutoPartitionDisksAndVolumes AutoPartitionInputs { get; set; }

        /// <summary>
        /// Gets or sets the base mount point path. Every rollback target volume will be mounted
        /// in a sub-folder of this folder.
        /// </summary>
        [DataMember(Name = "baseMountPointPath")]
        public string BaseMountPointPath { get; set; }

        /// <summary>
        /// False by default; when false, RecoveryPointId is the identifier in use instead of
        /// CloudRecoveryPointId.
        /// </summary>
        [DataMember(Name = "isCloudRecoveryPoint")]
        public bool IsCloudRecoveryPoint { get; set; }

        [DataMember(Name = "sourceAgentId")]
        public Guid SourceAgentId { get; set; }
    }
}
