/*
 * Lifecycle state of a metadata entry, serialized as a data contract; None is the default.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    [Serializable, DataContract]
    public enum RecoveryPointMetadataEntryState
    {
        [EnumMember] None = 0,
        [EnumMember] Committed = 1,
        [EnumMember] InProgress = 2
    }
}
