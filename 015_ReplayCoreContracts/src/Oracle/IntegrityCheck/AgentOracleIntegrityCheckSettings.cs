/*
 * Agent-side settings for the nightly Oracle integrity check, extending NightlySettings with one
 * switch that is on by default.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [Serializable]
    [DataContract(Name = "agentOracleIntegrityCheckSettings", Namespace = XmlIds.SchemaNamespace)]
    public class AgentOracleIntegrityCheckSettings : NightlySettings
    {
        /// <summary>
        /// The default of true holds only for objects built in code. A data contract payload that
        /// lacks the element deserializes as false, because the constructor is skipped.
        /// </summary>
        public AgentOracleIntegrityCheckSettings()
        {
            EnableNightlyOracleIntegrityCheck = true;
        }

        [DataMember(Name = "enableNightlyOracleIntegrityCheck")] 
        public bool EnableNightlyOracleIntegrityCheck { get; set; }
    }
}
