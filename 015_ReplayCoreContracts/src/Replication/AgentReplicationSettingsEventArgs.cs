/*
 * Event arguments that pair an agent's Guid with its replication settings; both are set in the
 * constructor and are read-only to callers.
 */
using System;

namespace Replay.Core.Contracts.Replication
{
    public class AgentReplicationSettingsEventArgs : EventArgs
    {
        public AgentReplicationSettingsEventArgs(Guid agentId, AgentReplicationSettings settings)
        {
            AgentId = agentId;
            AgentReplicationSettings = settings;
        }

        public Guid AgentId
        {
            get;
            private set;
        }

        public AgentReplicationSettings AgentReplicationSettings
        {
            get;
            private set;
        }
    }
}
