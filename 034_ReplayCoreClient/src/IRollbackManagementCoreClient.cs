using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Rollback;
using Replay.Core.Contracts.Rollback;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// IRollbackManagementCoreClient interface
    /// An interface for <c>RollbackManagementCoreClient</c> methods calls.
    /// </summary>
    public interface IRollbackManagementCoreClient
    {
        /// <summary>
        ///<para>
        /// Resets the connection.
        ///</para>
        /// </summary>
        void ResetConnection();

        /// <summary>
        ///<para>
        /// Gets target information - metadata, disks, volumes.
        ///</para>
        /// </summary>
        /// <param name="target">
        /// <para>Target details.</para>
        /// </param>
        /// <returns>
        ///<para>
        /// The <see cref = "AgentSummaryMetadata" /> contains target information.  
        ///</para>
        ///</returns>
        AgentSummaryMetadata GetSummaryMetadata(RollbackTarget target);

        /// <summary>
        ///<para>
        /// Gets target information - metadata, disks, volumes.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<AgentSummaryMetadata> StartGetSummaryMetadata(RollbackTarget target);

        /// <summary>
        ///<para>
        /// Gets target volume summary information.  
        ///</para>
        /// </summary>
        /// <param name="target">
        /// <para>Target details.</para>
        /// </param>
        /// <returns>
        ///<para>
        /// The <see cref = "RollbackTargetVolumesCollection" /> contains target volumes information.  
        ///</para>
        ///</returns>
        RollbackTargetVolumesCollection GetTargetVolumes(RollbackTarget target);

        /// <summary>
        ///<para>
        ///  Gets target volume summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RollbackTargetVolumesCollection> StartGetTargetVolumes(RollbackTarget target);

        /// <summary>
        ///<para>
        /// Gets target disk summary information.
        ///</para>
        /// </summary>
        /// <param name="target">
        /// <para>Target details.</para>
        /// </param>
        /// <returns>
        ///<para>
        /// The <see cref = "RollbackTargetDisksCollection" /> contains disk information.  
        ///</para>
        ///</returns>
        RollbackTargetDisksCollection GetTargetDisks(RollbackTarget target);

        /// <summary>
        ///<para>
        /// Gets target disk summary information.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RollbackTargetDisksCollection> StartGetTargetDisks(RollbackTarget target);

        /// <summary>
        ///<para>
        /// Gets all target information - metadata, disks, volumes.
        ///</para>
        /// </summary>
        /// <param name="target">
        /// <para>Target details.</para>
        /// </param>
        /// <returns>
        ///<para>
        /// The <see cref = "RollbackTargetInfo" /> contains target information.  
        ///</para>
        ///</returns>
        RollbackTargetInfo GetTargetInfo(RollbackTarget target);

        /// <summary>
        ///<para>
        /// Gets all target information - metadata, disks, volumes.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RollbackTargetInfo> StartGetTargetInfo(RollbackTarget target);

        /// <summary>
        /// Starts rollback.
        /// </summary>
        /// <param name="request">Request details.</param>
        /// <returns>Start job response.</returns>
        StartRollbackResponse StartRollback(RollbackJobRequest request);

        /// <summary>
        /// Starts rollback.
        /// </summary>
        /// <param name="request">Request details.</param>
        System.Threading.Tasks.Task<StartRollbackResponse> StartStartRollback(RollbackJobRequest request);

        /// <summary>
        ///<para>
        /// Starts Rollback from cloud.
        ///</para>
        /// </summary>
        /// <param name="request">
        /// <para> Rollback request details.</para>
        /// </param>
        /// <returns>
        ///<para>
        /// The <see cref = "StartRollbackResponse"/> contains job ID.
        ///</para>
        ///</returns>
        StartRollbackResponse StartRollbackFromCloud(CloudRollbackJobRequest request);

        /// <summary>
        ///<para>
        /// Starts Rollback.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<StartRollbackResponse> StartStartRollbackFromCloud(CloudRollbackJobRequest request);

        /// <summary>
        ///<para>
        /// Resumes rollback.
        ///</para>
        /// </summary>
        /// <param name="jobId">
        /// <para>Job ID.</para>
        /// </param>
        void ResumeRollback(string jobId);

        /// <summary>
        ///<para>
        /// Resumes rollback.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task StartResumeRollback(string jobId);

        /// <summary>
        /// Starts the partition planning process
        /// </summary>
        /// <param name="request">
        ///  request details
        /// </param>
        /// <returns>
        /// A <see cref="PartitionPlanResult"/>
        /// </returns>
        PartitionPlanResult GeneratePartitionPlan(AutoPartitionRequest request);

        /// <summary>
        /// Starts the partition planning process
        /// </summary>
        /// <param name="request">
        ///  request details
        /// </param>
        /// <returns>
        /// A <see cref="PartitionPlanResult"/>
        /// </returns>
        System.Threading.Tasks.Task<PartitionPlanResult> StartGeneratePartitionPlan(AutoPartitionRequest request);

        /// <summary>
        ///<para>
        /// Validate partition mapping.
        ///</para>
        /// </summary>
        /// <param name="partitionPlan">
        /// <para>Partition mapping.</para>
        /// </param>
        void ValidatePartitionPlan(PartitionPlanResult partitionPlan);

        /// <summary>
        ///<para>
        /// Validate partition mapping.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task StartValidatePartitionPlan(PartitionPlanResult partitionPlan);

        /// <summary>
        ///<para>
        /// Gets Microsoft Exchange and Microsoft SQL server databases for remount after rollback is finished.
        ///</para>
        /// </summary>
        /// <param name="request">
        /// <para>  Rollback request details.  </para>
        /// </param>
        /// <returns>
        ///<para>
        /// The <see cref = "RemountDatabasesResponse" /> contains Microsoft Exchange and Microsoft SQL server databases.
        ///</para>
        ///</returns>
        RemountDatabasesResponse GetDatabasesForRemount(RollbackJobRequest request);

        /// <summary>
        ///<para>
        /// Gets Microsoft Exchange and Microsoft SQL server databases for remount.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RemountDatabasesResponse> StartGetDatabasesForRemount(RollbackJobRequest request);

        /// <summary>
        /// Determines whether [has job by agent id].
        /// Throws an exception of type <see cref="JobExistsException"/> if a job exists.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        void CheckJobByAgentId(string agentId);

        /// <summary>
        /// Determines whether the specified agent has a job.
        /// Throws an exception of type <see cref="JobExistsException"/> if a job exists.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        System.Threading.Tasks.Task StartCheckJobByAgentId(string agentId);

        /// <summary>
        /// Gets whether rollback job has started by RRC ip address or not.
        /// Throws an exception of type <see cref="JobExistsException"/> if a job exists.
        /// </summary>
        /// <param name="agentIp">Ip address.</param>
        void CheckJobByRrcIp(string agentIp);

        /// <summary>
        /// Gets whether rollback job has started by RRC ip address or not.
        /// Throws an exception of type <see cref="JobExistsException"/> if a job exists.
        /// </summary>
        /// <param name="agentIp">Ip address.</param>
        System.Threading.Tasks.Task StartCheckJobByRrcIp(string agentIp);

        /// <summary>
        /// Validates the system volume existence.
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidateSystemVolumeExistence(RollbackJobRequest request);

        /// <summary>
        /// Validates the system volume existence.
        /// </summary>
        /// <param name="request">The request.</param>
        System.Threading.Tasks.Task StartValidateSystemVolumeExistence(RollbackJobRequest request);

        /// <summary>
        /// Validates the type of the BIOS.
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidateBiosType(RollbackJobRequest request);

        /// <summary>
        /// Validates the type of the BIOS.
        /// </summary>
        /// <param name="request">The request.</param>
        System.Threading.Tasks.Task StartValidateBiosType(RollbackJobRequest request);

        /// <summary>
        /// Validates the types of the partitions of the rollback request.
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidatePartitionTypes(RollbackJobRequest request);

        /// <summary>
        /// Validates the types of the partitions of the rollback request.
        /// </summary>
        /// <param name="request">The request.</param>
        System.Threading.Tasks.Task StartValidatePartitionTypes(RollbackJobRequest request);

        /// <summary>
        /// Validates the partition styles.
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidatePartitionStyles(RollbackJobRequest request);

        /// <summary>
        /// Validates the partition styles.
        /// </summary>
        /// <param name="request">The request.</param>
        System.Threading.Tasks.Task StartValidatePartitionStyles(RollbackJobRequest request);

        /// <summary>
        /// Validates the primary partition point to the boot and system volume.
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidateBootAndSystemArePrimary(RollbackJobRequest request);

        /// <summary>
        /// Validates the primary partition point to the boot and system volume.
        /// </summary>
        /// <param name="request">The request.</param>
        System.Threading.Tasks.Task StartValidateBootAndSystemArePrimary(RollbackJobRequest request);

        /// <summary>
        /// Verifies the rollback request.
        /// </summary>
        /// <param name="request">The request.</param>
        void VerifyRollbackRequest(RollbackJobRequest request);

        /// <summary>
        /// Verifies the rollback request.
        /// </summary>
        /// <param name="request">The request.</param>
        System.Threading.Tasks.Task StartVerifyRollbackRequest(RollbackJobRequest request);

        /// <summary>
        /// Validates the storage pool settings [if the rollback target has any].
        /// </summary>
        /// <param name="request">The request.</param>
        void ValidateStoragePoolSettings(RollbackJobRequest request);

        /// <summary>
        /// Validates the storage pool settings [if the rollback target has any].
        /// </summary>
        /// <param name="request">The request.</param>
        System.Threading.Tasks.Task StartValidateStoragePoolSettings(RollbackJobRequest request);

        /// <summary>
        /// Gets DependentHyperVVirtualMachines from metadata. The value will be null when agent is not HyperVChild.
        /// </summary>
        /// <param name="target">the target of rollback.</param>
        /// <returns>returns StringCollection contains affected HyperV servers' names.</returns>
        StringCollection GetDependentHyperVVirtualMachines(RollbackTarget target);

        /// <summary>
        /// Gets DependentHyperVVirtualMachines from metadata. The value will be null when agent is not HyperVChild.
        /// </summary>
        /// <param name="target">the target of rollback.</param>
        /// <returns>returns StringCollection contains affected HyperV servers' names.</returns>
        System.Threading.Tasks.Task<StringCollection> StartGetDependentHyperVVirtualMachines(RollbackTarget target);
    }
}
