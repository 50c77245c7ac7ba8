/*
 * Core-side settings for the nightly integrity check. They have the same shape as the agent-side
 * class, with the check switched on when constructed.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [Serializable]
    [DataContract(Name = "oracleIntegrityCheckSettings", Namespace = XmlIds.SchemaNamespace)]
    public class OracleIntegrityCheckSettings : NightlySettings
    {
        public OracleIntegrityCheckSettings()
        {
            EnableNightlyOracleIntegrityCheck = true;
        }

        [DataMember(Name = "enableNightlyOracleIntegrityCheck")] 
        public bool EnableNightlyOracleIntegrityCheck { get; set; }
    }
}
