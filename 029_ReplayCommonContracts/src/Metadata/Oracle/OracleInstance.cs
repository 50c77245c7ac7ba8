/*
 * Full metadata for one Oracle instance: index, name, version, and the database it serves. It also
 * carries running flags for the instance, the TNS listener service and the VSS writer service, an
 * error from metadata collection, the path and name of its home, and a status value.
 */
using System.Runtime.Serialization;

using WCFClientBase;
using Replay.Common.Contracts.Metadata.Oracle.Enums;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleInstance", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleInstance
    {
        [DataMember(Name = "index", Order = 1)]
        public int Index { get; set; }

        [DataMember(Name = "name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = "version", Order = 3)]
        public string Version { get; set; }

        /// <summary>
        /// Database is not initialized here, so it stays null unless it is set or present in the
        /// input.
        /// </summary>
        [DataMember(Name = "database", Order = 4)]
        public OracleDatabase Database { get; set; }

        [DataMember(Name = "isRunning", Order = 5)]
        public bool IsRunning { get; set; }

        [DataMember(Name = "isTnsListenerServiceRunning", Order = 6)]
        public bool IsTnsListenerServiceRunning { get; set; }

        [DataMember(Name = "isVssWriterServiceRunning", Order = 7)]
        public bool IsVssWriterServiceRunning { get; set; }

        /// <summary>
        /// MetadataError holds the error from metadata gathering for this instance. It is null when
        /// no error was supplied.
        /// </summary>
        [DataMember(Name = "metadataError", Order = 8)]
        public ServerError MetadataError { get; set; }

        [DataMember(Name = "oracleHomePath", Order = 9)]
        public string OracleHomePath { get; set; }

        /// <summary>
        /// The wire name instanceStatus differs from the property name Status, so clients must look
        /// for instanceStatus.
        /// </summary>
        [DataMember(Name = "instanceStatus", Order = 10)]
        public InstanceStatus Status { get; set; }

        [DataMember(Name = "oracleHomeName", Order = 11)]
        public string OracleHomeName { get; set; }
    }
}
