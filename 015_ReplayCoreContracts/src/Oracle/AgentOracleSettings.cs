/*
 * Groups the two Oracle settings blocks kept for an agent, log truncation and the nightly
 * integrity check, into one data contract. Both are read and written together under the
 * agentOracleSettings element.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Oracle.IntegrityCheck;
using Replay.Core.Contracts.Oracle.LogTruncation;

namespace Replay.Core.Contracts.Oracle
{
    [Serializable]
    [DataContract(Name = "agentOracleSettings", Namespace = XmlIds.SchemaNamespace)]
    public class AgentOracleSettings
    {
        /// <summary>
        /// Both members start as fresh instances that carry their own constructor defaults. The
        /// data contract serializer does not run this constructor, so a payload that lacks either
        /// element leaves that member null.
        /// </summary>
        public AgentOracleSettings()
        {
            AgentOracleLogTruncationSettings = new AgentOracleLogTruncationSettings();
            AgentOracleIntegrityCheckSettings = new AgentOracleIntegrityCheckSettings();
        }

        [DataMember(Name = "agentOracleLogTruncationSettings")]
        public AgentOracleLogTruncationSettings AgentOracleLogTruncationSettings { get; set; }

        [DataMember(Name = "agentOracleIntegrityCheckSettings")]
        public AgentOracleIntegrityCheckSettings AgentOracleIntegrityCheckSettings { get; set; }
    }
}
