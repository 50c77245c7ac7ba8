/*
 * Backup location on a network path, adding the credentials used to reach it; equality still
 * compares only type and path.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Backup;

namespace Replay.Core.Contracts.Backup.Locations
{
    [Serializable]
    [DataContract(Name = "networkBackupLocation", Namespace = GlobalConstants.Namespace)]
    public class NetworkBackupLocation : BackupLocation
    {
        [DataMember(Name = "credentials")]
        public NetworkBackupCredentials Credentials { get; set; }
    }
}
