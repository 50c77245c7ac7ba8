/*
 * Hashes streams, files and buffer ranges, giving raw bytes or strings; HashBufferLength exposes
 * the buffer length.
 */
using System.IO;

namespace Replay.Common.Contracts.Hash
{
    public interface IHashCalculator
    {
        uint HashBufferLength { get; }
        string ComputeHashStringForStream(Stream stream);
        byte[] ComputeHashForStream(Stream stream);
        string ComputeHashForFile(string path);
        byte[] ComputeHashForBuffer(byte[] buffer, uint offset, uint length);
    }
}
