/*
 * Describes exporting a recovery point's RMAN backup to another machine through a recovery point
 * id, epoch number, port, destination path and backup info.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "exportToRemoteMachineParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ExportToRemoteMachineParameters
    {
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        [DataMember(Name = "epochNumber")]
        public int EpochNumber { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "destinationPath")]
        public string DestinationPath { get; set; }

        /// <summary>
        /// None of these members sets Order, so they serialize in name order: backupInfo,
        /// destinationPath, epochNumber, port, recoveryPointId.
        /// </summary>
        [DataMember(Name = "backupInfo")]
        public RmanBackupInfo BackupInfo { get; set; }
    }
}
