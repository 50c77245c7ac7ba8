/*
 * Data contract for the header of a backup: its id, creation time, the date range it covers, the
 * source core's host, name, version and id, the image count, its origin and its format version.
 * Implementing IExtensibleDataObject lets a round trip carry elements this type doesn't declare.
 */
using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Security;

namespace Replay.Core.Contracts.Backup
{
    [Serializable]
    [DataContract(Name = "backupInfo", Namespace = GlobalConstants.Namespace)]
    public class BackupInfo : IExtensibleDataObject
    {
        #region IExtensibleDataObject


        /// <summary>
        /// Holds members read from the stream that match no property here, so they are written back
        /// out when the object is serialized again.
        /// </summary>
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData { get; set; }
        #endregion IExtensibleDataObject

        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "createDate")]
        public DateTime CreateDate { get; set; }

        [DataMember(Name = "comments")]
        public string Comments { get; set; }

        [DataMember(Name = "startDate")]
        public DateTime StartDate { get; set; }

        [DataMember(Name = "endDate")]
        public DateTime EndDate { get; set; }

        [DataMember(Name = "coreHost")]
        public string CoreHostName { get; set; }

        [DataMember(Name = "coreDisplayName")]
        public string CoreDisplayName { get; set; }

        [DataMember(Name = "coreVersion")]
        public string CoreVersion { get; set; }

        [DataMember(Name = "coreId")]
        public Guid CoreId { get; set; }

        /// <summary>
        /// IsRequired false lets streams without totalVolumeImages deserialize, leaving ImageCount
        /// at 0.
        /// </summary>
        [DataMember(Name = "totalVolumeImages", IsRequired = false)]
        public int ImageCount { get; set; }

        /// <summary>
        /// Members with Order come after all unordered ones, so origin (Order 2) and then
        /// backupVersion (Order 3) are written last, in that sequence.
        /// </summary>
        [DataMember(Name = "origin", IsRequired = false, Order = 2)]
        public BackupOrigin Origin { get; set; }

        [DataMember(Name = "backupVersion", Order = 3)]
        public BackupVersion BackupVersion { get; set; }
    }
}
