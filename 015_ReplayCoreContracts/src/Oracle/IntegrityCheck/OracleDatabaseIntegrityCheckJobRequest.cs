/*
 * Child job request to check one Oracle database. It names the database, instance, volume image
 * and recovery point, lists the data files with their mounted paths, and gives where the Oracle
 * home sits on the mounted volume.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    [DataContract(Name = "oracleDatabaseIntegrityCheckJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class OracleDatabaseIntegrityCheckJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "databaseId")]
        public long DatabaseId { get; set; }

        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        [DataMember(Name = "volumeImageId")]
        public string VolumeImageId { get; set; }

        [DataMember(Name = "dataFiles")] 
        public OracleDataFileToCheckCollection DataFiles { get; set; }

        [DataMember(Name = "oracleHomePathOnMountedVolume")] 
        public string OracleHomePathOnMountedVolume { get; set; }

        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }
    }
}
