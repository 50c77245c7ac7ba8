/*
 * Event arguments that wrap one DeployStatus. The constructor sets it, and the private setter
 * keeps it from being replaced later.
 */
using System;

namespace Replay.Core.Contracts.PushInstall
{
    public class DeployStatusEventArgs : EventArgs
    {
        public DeployStatusEventArgs(DeployStatus deployStatus)
        {
            this.DeployStatus = deployStatus;
        }

        public DeployStatus DeployStatus { get; private set; }
    }
}
