/*
 * Core-side nightly log truncation settings: the job is off by default and the parameters are
 * preset to the Default deletion policy. Unlike the agent class, it has no UseDefaultParameters
 * flag and no last-run time.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Oracle;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    [Serializable]
    [DataContract(Name = "oracleLogTruncationSettings", Namespace = XmlIds.SchemaNamespace)]
    public class OracleLogTruncationSettings : NightlySettings
    {
        public OracleLogTruncationSettings()
        {
            IsNightlyJobEnabled = false;
            Parameters = new OracleLogsTruncationParameters() { DeletionPolicy = OracleLogTruncationPolicy.Default };
        }

        [DataMember(Name = "parameters")] 
        public OracleLogsTruncationParameters Parameters { get; set; }
    }
}
