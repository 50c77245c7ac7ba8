/*
 * Common base for operation results: the caller's state, a buffer of result codes and a readable
 * description. Results are disposable, so callers release them when done.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;

    using Replay.Common.Containers.Contracts.Buffers;

    public interface IOperationResult : IDisposable
    {
        object State { get; }
        IBuffer<ulong> ResultCodes { get; }

        string Describe();
    }
}
