/*
 * Two internal contracts declare identical members: a Read into an IBuffer at offsetInBuffer
 * returning a uint, an offset/length overlap test, and Reset.
 */
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Common.O3E.Phantom.Implementation.Internal
{
    internal interface IO3EReadBuffer
    {
        uint Read(IBuffer buffer, uint offsetInBuffer, ulong offset, uint length);
        bool Overlaps(ulong offset, uint length);
        void Reset();
    }

    internal interface IReadBuffer
    {
        uint Read(IBuffer buffer, uint offsetInBuffer, ulong offset, uint length);
        bool Overlaps(ulong offset, uint length);
        void Reset();
    }
}
