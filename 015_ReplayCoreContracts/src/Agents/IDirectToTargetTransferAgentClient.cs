using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Collections;
using System;

namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Allow transfer data to Cloud device or virtual appliance.
    /// </summary>
    public interface IDirectToTargetTransferAgentClient : ITransferAgentClient
    {
        /// <summary>
        /// Connects to O3E device or virtual appliance. After connecting, cloud account information is exported and stored.
        /// </summary>
        /// <param name="snapshotSetId">Id of snapshot set.</param>
        /// <param name="connectionInfo">Cloud connection O3E parameters</param>
        void ConnectToO3EDevice(Guid snapshotSetId, O3EConnectionParameters connectionInfo);

        /// <summary>
        /// Starts transferring volume to device or virtual appliance.
        /// </summary>
        /// <param name="snapshotSetId">Id of snapshot set.</param>
        /// <param name="volumeName">Volume name.</param>
        /// <param name="transferInfo">Cloud volume transfer parameters.</param>
        void StartDataTransfer(Guid snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo);

        /// <summary>
        /// Returns information about transferring volume state.
        /// </summary>
        /// <param name="snapshotSetId">Id of snapshot set.</param>
        TransferProgressInfo GetDataTransferProgress(Guid snapshotSetId);

        /// <summary>
        /// Returns information about written by cloud adapter chunks for individual recovery point.
        /// </summary>
        /// <param name="transferSessionId">Id of transfer session.</param>
        /// <param name="volumeName">Volume name.</param>
        IBitmap GetWrittenIndividualSnapshotBitmap(Guid transferSessionId, string volumeName);
    }
}
