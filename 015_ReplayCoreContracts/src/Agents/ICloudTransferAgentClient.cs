using Replay.Agent.Contracts.Transfer;
using System;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Allow transfer data to Cloud.
    /// </summary>
    public interface ICloudTransferAgentClient : ITransferAgentClient
    {
        /// <summary>
        /// Connects to Cloud or local directory. After connecting, cloud account information is exported and stored.
        /// </summary>
        /// <param name="snapshotSetId">Id of snapshot set.</param>
        /// <param name="connectionInfo">Cloud connection parameters</param>
        void ConnectToCloud(Guid snapshotSetId, CloudConnectionParameters connectionInfo);

        /// <summary>
        /// Starts transferring a volume of the snapshot set named in ConnectToCloud, so connect
        /// must come first.
        /// </summary>
        void StartDataTransfer(Guid snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo);
        /// <summary>
        /// Returns the transfer state for the snapshot set; poll it after StartDataTransfer to
        /// follow progress.
        /// </summary>
        TransferProgressInfo GetDataTransferProgress(Guid snapshotSetId);
    }
}
