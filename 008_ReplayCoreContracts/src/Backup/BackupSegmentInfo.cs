/*
 * Data contract describing one backup segment: its number, owning manifest, Glacier storage flag
 * and data file id.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    [DataContract(Name = "backupSegmentInfo", Namespace = GlobalConstants.Namespace)]
    public class BackupSegmentInfo
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Obsolete in favour of Id - 1, so segment 4 follows segment 3; it stays a data member and
        /// still serializes.
        /// </summary>
        [Obsolete("use Id - 1")]
        [DataMember(Name = "previousId")]
        public int PreviousId { get; set; }

        [DataMember(Name = "manifestId")]
        public Guid ManifestId { get; set; }

        [DataMember(Name = "isGlacier", Order = 1)]
        public bool IsGlacier { get; set; }

        [DataMember(Name = "dataFileId", Order = 1)]
        public string DataFileId { get; set; }
    }
}
