/*
 * Agent-side nightly log truncation settings. The nightly job starts off, the parameters start
 * with the Default deletion policy, and UseDefaultParameters starts true. The class also records
 * when truncation last ran.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Oracle;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    [Serializable]
    [DataContract(Name = "agentOracleLogTruncationSettings", Namespace = XmlIds.SchemaNamespace)]
    public class AgentOracleLogTruncationSettings : NightlySettings
    {
        public AgentOracleLogTruncationSettings()
        {
            // IsNightlyJobEnabled is inherited from NightlySettings; it is set to false here, so
            // truncation stays off until it is enabled.
            IsNightlyJobEnabled = false;
            Parameters = new OracleLogsTruncationParameters { DeletionPolicy = OracleLogTruncationPolicy.Default };
            UseDefaultParameters = true;
        }

        [DataMember(Name = "parameters")] 
        public OracleLogsTruncationParameters Parameters { get; set; }

        [DataMember(Name = "useDefaultParameters")] 
        public bool UseDefaultParameters { get; set; }

        /// <summary>
        /// Nothing in this class sets this value, so it stays DateTime.MinValue until other code
        /// records a run.
        /// </summary>
        [DataMember(Name = "lastLogTruncation")] 
        public DateTime LastLogTruncation { get; set; }
    }
}
