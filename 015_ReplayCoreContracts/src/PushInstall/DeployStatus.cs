/*
 * Snapshot of deploy progress: the action, a message type, an integer progress value, the message
 * text and when it was last received.
 */
using System;

namespace Replay.Core.Contracts.PushInstall
{
    public class DeployStatus
    {
        public DeployAction DeployAction { get; set; }

        public InstallMessageType MessageType { get; set; }

        public int Progress { get; set; }

        public string Message { get; set; }

        public DateTime LastReceiveTime { get; set; }
    }
}
