using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.Backup.Locations;
using Replay.ServiceHost.Contracts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
    /// <summary>
    /// This interface allows working seed drive management service, which 
    /// provides a copy-consume functionality from the Replay engine.
    /// Through this interface, seed drives can be copied or consumed.
    /// In addition, seed drives that are waiting to be consumed can be
    /// abandoned via this interface.
    /// </summary>
    [ServiceContract(Namespace = Namespaces.ManagementServiceNs)]
    [ManagementService("seedDrive/")]
    [Description(
        "This interface allows working seed drive management service, which provides a copy-consume functionality from the Replay engine. " +
        "Through this interface, seed drives can be copied or consumed. In addition, seed drives that are waiting to be consumed can be " +
        "abandoned via this interface."
        )]
    public interface ISeedDriveManagement
    {
        /// <summary>
        /// Gets outstanding seed drives on master core 
        /// which are waiting to be consumed on slave cores
        /// </summary>
        [WebGet(UriTemplate = "outstandingSeedDrives")]
        [Description("Gets outstanding seed drives on master core which are waiting to be consumed on slave cores")]
        [FaultContract(typeof(ServerError))]
        SeedDrivesSummaryCollection GetOutstandingSeedDrives();

        /// <summary>
        /// Creates a seed drive job to prepare recovery points data to be consumed
        /// by one or more cores via replication service.
        /// Normally, the single seed drive is copied for the change periods encompassing
        /// the full range of time within the backup retention policy of the local core.
        /// </summary>
        [WebInvoke(UriTemplate = "copy", Method = "POST")]
        [Description("Starts copying recovery points data to user-specified seed drive")]
        [FaultContract(typeof(ServerError))]
        Guid StartCopySeedDrive(BackupJobRequest request);

        /// <summary>
        /// Starts consuming of existing previously copied seed drive on a remote core 
        /// which presumably has been copied externally (manually), eg via Copy conventional
        /// services.  The backup job spawns one or more child jobs which complete
        /// the consume process (e.g. this operation is synchronous.)
        /// </summary>
        [WebInvoke(UriTemplate = "consume", Method = "POST")]
        [Description("Starts consuming recovery points data from user-specified seed drive")]
        [FaultContract(typeof(ServerError))]
        Guid StartConsumeSeedDrive(RestoreJobRequest request);

        /// <summary>
        /// Marks seed drive as a no more valid/needed.
        /// </summary>
        /// <example>
        /// Note: This does not delete seed drive's data.
        /// You need to manuallly delete seed drive's file folder, which is
        /// in the the root for the seed drive
        /// </example>
        [WebInvoke(UriTemplate = "outstandingSeedDrives/{seedDriveId}", Method = "DELETE")]
        [Description("Deletes seed drive from the list of seed drives which are waiting to be consumed")]
        [FaultContract(typeof(ServerError))]
        void AbandonOutstandingSeedDrive(string seedDriveId);

        /// <summary>
        /// Gets information about seed drives consumed by specified replicated agent
        /// </summary>
        /// <param name="agentId">
        /// An identifier of the replicated agent to which
        /// a seed drive could share its recovery points 
        /// </param>
        [WebGet(UriTemplate = "consumedSeedDrives/{agentId}")]
        [Description("Gets info about seed drives consumed by specified replicated agent on the slave core")]
        [FaultContract(typeof(ServerError))]
        ConsumedSeedDrivesCollection GetConsumedSeedDrives(string agentId);

        /// <summary>
        ///     Gets the metadata for an existing seed drive by coreId.
        /// </summary>
        [WebInvoke(UriTemplate = "metadataByCore/{coreId}?ignoreArchiveErrors={ignoreArchiveErrors}", Method = "POST")]
        [Description("Gets the metadata for an existing seed drive by coreId.")]
        [FaultContract(typeof(ServerError))]
        BackupManifest GetSeedDriveManifest(string coreId, string ignoreArchiveErrors, BackupLocation location);

        /// <summary>
        /// Consistency verification of a seed drive
        /// </summary>
        [WebInvoke(UriTemplate = "verify/timeout={timeout}", Method = "POST")]
        [Description("Consistency verification of a seed drive")]
        [FaultContract(typeof(ServerError))]
        void VerifySeedDriveConsistency(string timeout, BackupLocation location);
    }
}
