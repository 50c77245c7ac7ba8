/*
 * Reads stashed data into byte arrays and can revert changes to the stashed state.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using System;

    public interface IO3EDataFileStashedReader : IDisposable
    {
        ulong Size { get; }

        ulong Read(byte[] buffer, ulong offset, ulong length);

        void RevertChangesToStashedCondition();
    }
}
