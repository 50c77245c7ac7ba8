/*
 * A partition described both by a GUID type and by a BIOS PartitionType value, plus a readable
 * type string.
 */
using System;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IPartition
    {
        Guid GuidType { get; }
        PartitionType BiosType { get; }

        string TypeAsString { get; }
    }
}
