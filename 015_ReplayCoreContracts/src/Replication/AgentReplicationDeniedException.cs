/*
 * Exception that carries the identifier of the agent whose replication was denied. It writes that
 * identifier into serialization data and reads it back, so the identifier survives serialization
 * together with the message.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    public class AgentReplicationDeniedException : ReplayException
    {
        private string _agentId;

        #region Instance

            public AgentReplicationDeniedException(string message, string agentId) : base(message)
            {
                AgentId = agentId;
            }

            public AgentReplicationDeniedException(string message, string agentId, Exception exception) : base(message, exception)
            {
                AgentId = agentId;
            }

        #endregion

        #region Properties

            public string AgentId
            {
                get
                {
                    return _agentId;
                }
                set
                {
                    _agentId = value;
                }
            }

        #endregion

        #region Events

            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
                // The key written here must match the one read in the protected constructor below;
                // renaming it on only one side breaks deserialization.
                info.AddValue("AgentId", _agentId);
            }

            protected AgentReplicationDeniedException(SerializationInfo info, StreamingContext context) : base(info, context)
            {
                // The base constructor restores the message and inner exception first; this line
                // then reads the agent identifier back under the key GetObjectData wrote.
                _agentId = info.GetString("AgentId");
            }

        #endregion
    }
}
