using System;
using System.Runtime.InteropServices;
using Replay.Common.Containers.Contracts.Memory;

namespace Replay.Common.Containers.Implementation.Memory
{
    /// <summary>
    /// Internal view of a buffer that also exposes its allocator, backing memory, reference count
    /// and pin handle.
    /// </summary>
    internal interface IBufferInternal : Contracts.Memory.IBuffer, IDisposable
    {
        IMemoryAllocator Allocator { get; }

        Memory Memory { get; }

        /// <summary>
        /// Shared counter that governs when the backing memory may be released.
        /// </summary>
        ReferenceCount ReferenceCount { get; }

        /// <summary>
        /// This field is used with marshaling as sometimes handles/pointers to locked memory need to be passed to external code
        /// </summary>
        GCHandle PinnedArray { get; }
    }
}
