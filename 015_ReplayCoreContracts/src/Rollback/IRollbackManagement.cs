namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Rollback;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>Implements the restore contract via WCF. </summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("rollback/")]
    [Description("This interface allows working with the Restore service. Through this interface, a "
                 + "restore job can be created, information about a restore target can be "
                 + "retrieved, as well as validation or verification of certain aspects of the "
                 + "Restore process.")]
    public interface IRollbackManagement
    {
        /// <summary>Gets the agent information.</summary>
        /// <param name="target">The restore target.</param>
        /// <returns>
        /// Agent summary information from an agent whose information was updated before the agent
        /// protection creation.
        /// </returns>
        [WebInvoke(Method = "PUT", UriTemplate = "summarymetadata")]
        [Description("Gets the disks which are available on a given restore target")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryMetadata GetSummaryMetadata(RollbackTarget target);

        /// <summary>Gets a list of volumes available on the given restore target.</summary>
        /// <param name="target">The restore target.</param>
        /// <returns>The volumes on the restore target.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "targetVolumes")]
        [Description("Gets the volumes which are available on a given restore target")]
        [FaultContract(typeof(ServerError))]
        RollbackTargetVolumesCollection GetTargetVolumes(RollbackTarget target);

        /// <summary>Gets the disks which are available on a given restore target.</summary>
        /// <param name="target">The restore target.</param>
        /// <returns>The information on the restore target.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "targetDisks")]
        [Description("Gets the disks which are available on a given restore target")]
        [FaultContract(typeof(ServerError))]
        RollbackTargetDisksCollection GetTargetDisks(RollbackTarget target);

        /// <summary>Gets the information on a given restore target.</summary>
        /// <param name="target">The restore target.</param>
        /// <returns>The information on the restore target.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "targetInfo")]
        [Description("Gets the disks and volumes which are available on a given restore target")]
        [FaultContract(typeof(ServerError))]
        RollbackTargetInfo GetTargetInfo(RollbackTarget target);

        /// <summary>Starts a restore job.</summary>
        /// <param name="request">The restore request.</param>
        /// <returns>The restore response.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "target")]
        [Description("Starts a restore job")]
        [FaultContract(typeof(ServerError))]
        StartRollbackResponse StartRollback(RollbackJobRequest request);

        /// <summary>Starts a restore job from cloud.</summary>
        /// <param name="request">The restore from cloud request.</param>
        /// <returns>The restore response.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "startRollbackFromCloud")]
        [Description("Starts a restore job")]
        [FaultContract(typeof(ServerError))]
        StartRollbackResponse StartRollbackFromCloud(CloudRollbackJobRequest request);

        /// <summary>Attempts to resume a restore job.</summary>
        /// <param name="jobId">The restore job ID.</param>
        [WebInvoke(Method = "POST", UriTemplate = "targetResume/{jobId}")]
        [Description("Attempts to resume a restore job")]
        [FaultContract(typeof(ServerError))]
        void ResumeRollback(string jobId);

        /// <summary>Given a recovery point, target disk, and volume mapping, generates a partition
        /// plan.</summary>
        /// <param name="request">The Automatic Partitioning request parameters.</param>
        /// <returns>The boot and system volume mappings, partitioning style, and disk mapping.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "autoPartition")]
        [Description(
            "Generates a partition plan for a given recovery point, volume list, and target disks")]
        [FaultContract(typeof(ServerError))]
        PartitionPlanResult GeneratePartitionPlan(AutoPartitionRequest request);

        /// <summary>Ensures that boot and system volumes are properly mapped: there is only one boot
        /// volume, one system volume and they're mapped to the same target disk. On success the
        /// method returns, raises SoapException otherwise.</summary>
        /// <param name="partitionPlan">Partition plan, mapping volumes to the partitioned
        /// disks.</param>
        [WebInvoke(Method = "POST", UriTemplate = "autoPartition/validate")]
        [Description(
            "Ensures that boot and system volumes are properly mapped: there is only one boot volume, one system volume and they're mapped to the same target disk")]
        [FaultContract(typeof(ServerError))]
        void ValidatePartitionPlan(PartitionPlanResult partitionPlan);

        /// <summary>Tells if databases are ready for remount</summary>
        /// <param name="request">The restore parameters for remount.</param>
        /// <returns>Remount response whether remount is possible and databases list</returns>
        [WebInvoke(Method = "POST", UriTemplate = "databasesForRemount")]
        [Description("Gets list of databases for remount along with warnings")]
        [FaultContract(typeof(ServerError))]
        RemountDatabasesResponse GetDatabasesForRemount(RollbackJobRequest request);

        /// <summary>Check state of restore job.</summary>
        /// <param name="agentId">Agent id*</param>
        [WebInvoke(Method = "POST", UriTemplate = "checkJobByAgentId/{agentId}")]
        [Description("Check state of roll-back job using agent id")]
        [FaultContract(typeof(ServerError))]
        void CheckJobByAgentId(string agentId);

        /// <summary>Check state of restore job.</summary>
        /// <param name="agentIp">Agent ip*</param>
        [WebInvoke(Method = "POST", UriTemplate = "checkJobByRrcIp/{agentIp}")]
        [Description("Check state of roll-back job using ip address of RRC-agent")]
        void CheckJobByRrcIp(string agentIp);

        /// <summary>Validates existence of system volume in restore target mapping.</summary>
        /// <param name="request">Roll-back job request.</param>
        [WebInvoke(Method = "POST", UriTemplate = "validateSystemVolumeExistence")]
        [Description("Validate system volume existence")]
        [FaultContract(typeof(ServerError))]
        void ValidateSystemVolumeExistence(RollbackJobRequest request);
 
        /// <summary>Validates bios type compatibility for restore target.</summary>
        /// <param name="request">Roll-back job request.</param>
        [WebInvoke(Method = "POST", UriTemplate = "validateBiosType")]
        [Description("Validate bios type")]
        [FaultContract(typeof(ServerError))]
        void ValidateBiosType(RollbackJobRequest request);

        /// <summary>Validates whether mapping of volumes to primary partitions is bootable/system.</summary>
        /// <param name="request">Roll-back job request.</param>
        [WebInvoke(Method = "POST", UriTemplate = "validatePartitionTypes")]
        [Description("Validate partition types")]
        [FaultContract(typeof(ServerError))]
        void ValidatePartitionTypes(RollbackJobRequest request);

        /// <summary>Validates whether partition styles on source and target disks match</summary>
        /// <param name="request">Roll-back job request.</param>
        [WebInvoke(Method = "POST", UriTemplate = "validatePartitionStyles")]
        [Description("Validates whether partition styles on source and target disks match")]
        [FaultContract(typeof(ServerError))]
        void ValidatePartitionStyles(RollbackJobRequest request);

        /// <summary>Validates whether boot and system volumes are mapped to primary partitions on MBR.</summary>
        /// <param name="request">Roll-back job request.</param>
        [WebInvoke(Method = "POST", UriTemplate = "validateBootAndSystemArePrimary")]
        [Description("Validates whether boot and system volumes are mapped to primary partitions on MBR")]
        [FaultContract(typeof(ServerError))]
        void ValidateBootAndSystemArePrimary(RollbackJobRequest request);

        /// <summary>Verifies roll-back request.</summary>
        /// <param name="request">Roll-back job request.</param>
        [WebInvoke(Method = "POST", UriTemplate = "verifyRollbackRequest")]
        [Description(
            "Verify restore request for volumes and disks")]
        [FaultContract(typeof(ServerError))]
        void VerifyRollbackRequest(RollbackJobRequest request);

        /// <summary>Validates whether Storage Pool feature is enabled on the source machine</summary>
        /// <param name="request">Restore Job Request.</param>
        [WebInvoke(Method = "POST", UriTemplate = "storagepool")]
        [Description("Validates whether Storage Pool feature was enabled on the protected machine")]
        [FaultContract(typeof(ServerError))]
        void ValidateStoragePoolSettings(RollbackJobRequest request);

        /// <summary>Returns names of hyper-v virtual machines which should be powered off before the roll-back.</summary>
        /// <param name="target">Roll-back target.</param>
        /// <returns>Collection of string.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "dependentVirtualMachines")]
        [Description("Gets Hyper-V virtual machines which should be powered off before rollback")]
        [FaultContract(typeof(ServerError))]
        StringCollection GetDependentHyperVVirtualMachines(RollbackTarget target);
    }
}
