/*
 * Runs one deployment and reports status changes through StatusUpdated. UpdateStatus supplies a
 * new status, and executors are disposable.
 */
using System;

namespace Replay.Core.Contracts.PushInstall
{
    public interface IDeployExecutor : IDisposable
    {
        event EventHandler<DeployStatusEventArgs> StatusUpdated;

        void UpdateStatus(DeployStatus newStatus);
        void Deploy(DeployParameters parameters);
    }
}
