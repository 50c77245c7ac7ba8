/*
 * Holds the shared metadata of an Oracle database: its id, name, creation time and log mode, plus
 * collections of data, log, control and archive log files and of pluggable databases. A container
 * flag and the last log sequence number sit beside them.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata.Oracle.Enums;

namespace Replay.Common.Contracts.Metadata.Oracle
{
    [DataContract(Name = "oracleDatabaseBase", Namespace = Constants.ManagementApiContractNamespace)]
    public class OracleDatabaseBase
    {
        /// <summary>
        /// The data contract serializer does not run this constructor when it creates an object. A
        /// collection missing from the input therefore stays null after deserialization, although
        /// it starts empty when the object is built in code.
        /// </summary>
        public OracleDatabaseBase()
        {
            DataFiles = new OracleDataFileCollection();
            LogFiles = new OracleLogFileCollection();
            ControlFiles = new OracleControlFileCollection();
            ArchiveLogs = new OracleArchiveLogFileCollection();
            PluggableDatabases = new PluggableDatabaseCollection();
        }

        [DataMember(Name = "databaseId", Order = 1)]
        public long DatabaseId { get; set; }

        [DataMember(Name = "name", Order = 2)]
        public string DatabaseName { get; set; }

        [DataMember(Name = "createdAt", Order = 3)]
        public DateTime CreatedAt { get; set; }

        [DataMember(Name = "logMode", Order = 4)]
        public LogMode LogMode { get; set; }

        [DataMember(Name = "dataFiles", Order = 5)]
        public OracleDataFileCollection DataFiles { get; set; }

        [DataMember(Name = "logFiles", Order = 6)]
        public OracleLogFileCollection LogFiles { get; set; }

        [DataMember(Name = "controlFiles", Order = 7)]
        public OracleControlFileCollection ControlFiles { get; set; }

        /// <summary>
        /// IsContainer sits beside PluggableDatabases. Nothing in this class ties the flag to
        /// whether that collection is empty.
        /// </summary>
        [DataMember(Name = "isContainer", Order = 8)]
        public bool IsContainer { get; set; }

        [DataMember(Name = "pluggableDatabases", Order = 9)]
        public PluggableDatabaseCollection PluggableDatabases { get; set; }

        /// <summary>
        /// Orders only need to ascend, so the jump from 9 to 11 leaves the wire order unchanged.
        /// </summary>
        [DataMember(Name = "lastLogFileSequenceNumber", Order = 11)]
        public long LastLogFileSequenceNumber { get; set; }

        [DataMember(Name = "archiveLogFiles", Order = 12)]
        public OracleArchiveLogFileCollection ArchiveLogs { get; set; }
    }
}
