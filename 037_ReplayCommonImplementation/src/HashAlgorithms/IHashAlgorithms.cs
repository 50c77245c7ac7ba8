/*
 * Computes MD5, SHA-256 and CRC32 digests over unmanaged buffers passed as pointers. Each digest
 * is written to a caller-supplied result pointer; the length properties give the size of each
 * digest.
 */
using System;

namespace Replay.Common.Implementation.HashAlgorithms
{
    public interface IHashAlgorithms
    {
        uint MD5HashLength { get; }

        uint SHA256HashLength { get; }

        uint CRC32HashLength { get; }

        void CalculateMD5Hash(IntPtr buffer, uint length, IntPtr result, uint hashLength);

        void CalculateSHA256Hash(IntPtr buffer, uint length, IntPtr result, uint hashLength);

        void CalculateCRC32Hash(IntPtr buffer, uint length, IntPtr result, uint hashLength);
    }
}
