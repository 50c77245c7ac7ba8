/*
 * Custom metadata for a volume image that holds a single ulong file id, placed first by Order = 1.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    [Serializable]
    [DataContract]
    public class VolumeImageCustomMetadataEntry
    {
        [DataMember(Order = 1)]
        public ulong RecoveryPointMetadataStorageRpfsFileId { get; set; }
    }
}
