/*
 * Writes byte arrays at offsets, flushes, and can revert changes to the stashed state.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;

    public interface IO3EDataFileStashedReaderWriter : IDisposable
    {
        ulong Write(ulong offset, ulong length, byte[] buffer);

        void Flush();

        void RevertChangesToStashedCondition();
    }
}
