/*
 * Data contract for a backup manifest, tying together the agents included, the backup header, the
 * segment description, the seed-drive flag and the ids of the data files.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    [DataContract(Name = "backupManifest", Namespace = GlobalConstants.Namespace)]
    public class BackupManifest
    {
        /// <summary>
        /// Agents and DataFileIds start empty and have private setters, so callers add items rather
        /// than replace the collections; the serializer still sets them from the stream.
        /// </summary>
        public BackupManifest()
        {
            Agents = new BackupAgentCollection();
            DataFileIds = new StringCollection();
        }

        [DataMember(Name = "agents")]
        public BackupAgentCollection Agents { get; private set; }

        [DataMember(Name = "backup")]
        public BackupInfo Info { get; set; }

        [DataMember(Name = "segment")]
        public BackupSegmentInfo Segment { get; set; }

        [DataMember(Name = "isSeedDrive")]
        public bool IsSeedDrive { get; set; }

        [DataMember(Name = "dataFileIds")]
        public StringCollection DataFileIds { get; private set; }
    }
}
