/*
 * Child job request to export an RMAN backup of a recovery point to a destination path for the
 * instance named by its SID.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman
{
    [DataContract(Name = "oracleRmanBackupExportJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class OracleRmanBackupExportJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        [DataMember(Name = "destinationPath")]
        public string DestinationPath { get; set; }

        [DataMember(Name = "instanceSid")]
        public string InstanceSid { get; set; }
    }
}
