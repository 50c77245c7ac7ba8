/*
 * Request contract for a background backup job, carrying the date window, the target location, the
 * segment size limit, seed-drive and replicated-point options, slave core ids and chain and
 * version settings. The constructor gives code-built requests an empty slave core id collection,
 * chain building on and BackupVersion.Version2. The data contract serializer does not call
 * constructors, so a deserialized request gets only what the stream holds.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.Replication.SeedDrive;
using Replay.Core.Contracts.Backup;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Tapes;

namespace Replay.Core.Contracts.Backup
{
    [DataContract(Name = "backupRequest", Namespace = GlobalConstants.Namespace)]
    public class BackupJobRequest : BackgroundJobRequest
    {
        private BackupLocation _location;    
    
        public BackupJobRequest()
        {
            RemoteSlaveCoreIds = new SlaveCoreIdsCollection();
            BuildChain = true;
            BackupVersion = BackupVersion.Version2;
        }
    
        [DataMember(Name = "startDate")]
        public DateTime StartDate { get; set; }

        [DataMember(Name = "endDate")]
        public DateTime EndDate { get; set; }

        [DataMember(Name = "location")]
        public virtual BackupLocation Location
        {
            get => _location;
            set
            {
                if (value == null ||
                    value is LocalBackupLocation ||
                    value is NetworkBackupLocation ||
                    value is CloudBackupLocation ||
                    value is TapeDeviceLocation)
                {
                    _location = value;
                }
                else
                {
                    // Any other BackupLocation becomes a new LocalBackupLocation that copies only
                    // Path and RecycleAction. The replacement has a different runtime type, so
                    // BackupLocation.Equals no longer matches it to the value passed in.
                    _location = new LocalBackupLocation { Path = value.Path, RecycleAction = value.RecycleAction };
                }
            }
        }

        [DataMember(Name = "segmentMaxMB")]
        public int MaxSegmentSizeMB { get; set; }

        [DataMember(Name = "isSeedDrive")]
        public bool IsSeedDrive { get; set; }

        [DataMember(Name = "includeReplicatedRPs")]
        public bool IncludeReplicatedRPs { get; set; }

        [DataMember(Name = "comments")]
        public string Comments { get; set; }

        [DataMember(Name = "coreCertPassword")]
        public string CertPassword { get; set; }

        [DataMember(Name = "remoteSlaveCoreIds")]
        public SlaveCoreIdsCollection RemoteSlaveCoreIds { get; set; }

        [DataMember(Name = "buildChain")]
        public bool BuildChain { get; set; }

        [DataMember(Name = "backupVersion")]
        public BackupVersion BackupVersion { get; set; }

        [DataMember(Name = "scheduleConfigurationId")]
        public Guid ScheduleConfigurationId { get; set; }

        /// <summary>
        /// Guid.Empty marks an unscheduled request; any other ScheduleConfigurationId makes this
        /// true. It is derived, not serialized.
        /// </summary>
        public bool IsScheduled => ScheduleConfigurationId != Guid.Empty;
    }
}
