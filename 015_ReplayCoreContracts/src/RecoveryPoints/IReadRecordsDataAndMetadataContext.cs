/*
 * A cloneable read context whose only member is the UInt32 count of records read last time.
 */
using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IReadRecordsDataAndMetadataContext : ICloneable
    {
        UInt32 RecordsReadLastTime { get; }
    }
}
