/*
 * Adds writes and Flush to the reader, so every writer can also read, merge and replicate.
 */
namespace Replay.Common.O3E.Phantom.Contracts
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IO3EDataFileWriter : IO3EDataFileReader
    {
        void Write(IBuffer<byte> buffer, ulong offset, ulong length);

        void Write(IBuffer buffer, ulong offset, ulong length);

        void Flush();
    }
}
