/*
 * A disposable memory block given by its address and length, with explicit release.
 */
using System;

namespace ServiceHost.InMemoryHosting
{
    public interface IMemoryChunk : IDisposable
    {
        IntPtr Address { get; }

        uint Length { get; }

        void Release();
    }
}
