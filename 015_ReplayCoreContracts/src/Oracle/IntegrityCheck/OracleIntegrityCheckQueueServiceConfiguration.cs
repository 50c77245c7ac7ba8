/*
 * Configuration for the integrity check queue service; it holds only a maximum queue size, which
 * defaults to 50.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [Serializable]
    [DataContract(Name = "oracleIntegrityCheckQueueServiceConfiguration", Namespace = XmlIds.SchemaNamespace)]
    public class OracleIntegrityCheckQueueServiceConfiguration
    {
        public OracleIntegrityCheckQueueServiceConfiguration()
        {
            // The u suffix makes the literal a uint, matching the property; the type rules out
            // negative limits.
            MaxQueueSize = 50u;
        }

        [DataMember(Name = "maxQueueSize")]
        public uint MaxQueueSize { get; set; }
    }
}
