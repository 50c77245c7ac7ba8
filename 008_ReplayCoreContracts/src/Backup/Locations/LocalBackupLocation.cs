/*
 * Backup location on a local path; adds no members to BackupLocation.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Locations
{
    [Serializable]
    [DataContract(Name = "localBackupLocation", Namespace = GlobalConstants.Namespace)]
    public class LocalBackupLocation : BackupLocation { }
}
