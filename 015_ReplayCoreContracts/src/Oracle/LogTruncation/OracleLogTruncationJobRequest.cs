/*
 * Job request to truncate logs on one named Oracle instance. It carries the credentials and the
 * truncation parameters to use.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Oracle;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.LogTruncation
{
    [DataContract(Name = "oracleLogTruncationJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class OracleLogTruncationJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Parameters starts as a new object with only its own defaults. Unlike the settings
        /// classes, no deletion policy is assigned here.
        /// </summary>
        public OracleLogTruncationJobRequest()
        {
            Parameters = new OracleLogsTruncationParameters();
        }

        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        [DataMember(Name = "credentials")]
        public MetadataCredentials Credentials { get; set; }

        [DataMember(Name = "parameters")]
        public OracleLogsTruncationParameters Parameters { get; set; }
    }
}
