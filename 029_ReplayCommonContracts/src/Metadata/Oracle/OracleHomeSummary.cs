/*
 * A lighter form of OracleHome. It carries the same name, edition and path members, but its
 * instances are summaries, and it adds whether the TNS listener is running.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleHomeSummary", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleHomeSummary
    {
        [DataMember(Name = "name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "databaseEdition", Order = 2)]
        public string DatabaseEdition { get; set; }

        [DataMember(Name = "basePath", Order = 3)]
        public string BasePath { get; set; }

        [DataMember(Name = "homePath", Order = 4)]
        public string HomePath { get; set; }

        /// <summary>
        /// Like OracleHome.Instances, this is null unless it is assigned or deserialized.
        /// </summary>
        [DataMember(Name = "instances", Order = 5)]
        public OracleInstanceSummaryCollection Instances { get; set; }

        [DataMember(Name = "isTnsListenerRunning", Order = 6)]
        public bool IsTnsListenerRunning { get; set; }
    }
}
