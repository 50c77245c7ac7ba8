/*
 * Disposable disk-set handle that exposes operating system information for its disks.
 */
namespace Replay.Common.VddkApi.Contracts
{
    using System;

    using Replay.Common.VddkApi.Contracts.NativeTypes;

    public interface IVddkDiskSetHandle : IDisposable
    {
        OSInfo OperatingSystemInfo { get; }
    }
}
