/*
 * Crypt works on a byte array from a start offset, with an optional size.
 */
using System;

namespace Replay.Common.Contracts.Encryption
{
    public interface ICryptoCodec
    {
        long Id { get; }
        UInt64 Count { get; }
        void Crypt(byte[] data, int start = 0, Int32? size = null);
    };
}
