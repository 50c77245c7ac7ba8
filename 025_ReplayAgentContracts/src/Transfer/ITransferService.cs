/*
 * Creates and finds transfer sessions: TakeSnapshot returns one, FindTransferSession looks one up
 * by snapshot set Guid, and Delete takes that Guid together with a backupSucceeded flag.
 */
using System;
using System.Net;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.Transfer;

namespace Replay.Agent.Contracts.Transfer
{
    public interface ITransferService
    {
        Boolean IsTransferring { get; }

        IRollbackService RollbackService { get; set; }

        ITransferSessionBase TakeSnapshot(string agentHostName, IPAddress coreIPAddress, TakeSnapshotRequest request);

        ITransferSessionBase FindTransferSession(Guid snapshotSetId);

        void Delete(Guid snapshotSetId, bool backupSucceeded);

        void KeepSessionAlive();
    }
}
