/*
 * Core-side counterpart of the agent Oracle settings. It is one data contract that holds the
 * core's integrity-check and log-truncation settings, and OracleConfiguration nests it.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Oracle.IntegrityCheck;
using Replay.Core.Contracts.Oracle.LogTruncation;

namespace Replay.Core.Contracts.Oracle
{
    [Serializable]
    [DataContract(Name = "coreOracleSettings", Namespace = XmlIds.SchemaNamespace)]
    public class CoreOracleSettings
    {
        /// <summary>
        /// Both members are built here with their own defaults, so code that creates this object
        /// can read them without null checks.
        /// </summary>
        public CoreOracleSettings()
        {
            OracleIntegrityCheckSettings = new OracleIntegrityCheckSettings();
            OracleLogTruncationSettings = new OracleLogTruncationSettings();
        }

        [DataMember(Name = "oracleIntegrityCheckSettings")]
        public OracleIntegrityCheckSettings OracleIntegrityCheckSettings { get; set; }

        [DataMember(Name = "oracleLogTruncationSettings")]
        public OracleLogTruncationSettings OracleLogTruncationSettings { get; set; }
    }
}
