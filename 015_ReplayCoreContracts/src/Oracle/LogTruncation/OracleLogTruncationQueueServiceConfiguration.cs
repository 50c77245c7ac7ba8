/*
 * Configuration for the log truncation queue service; it holds only a maximum queue size, which
 * defaults to 50.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    [Serializable]
    [DataContract(Name = "oracleLogTruncationQueueServiceConfiguration", Namespace = XmlIds.SchemaNamespace)]
    public class OracleLogTruncationQueueServiceConfiguration
    {
        public OracleLogTruncationQueueServiceConfiguration()
        {
            MaxQueueSize = 50u;
        }

        [DataMember(Name = "maxQueueSize")]
        public uint MaxQueueSize { get; set; }
    }
}
