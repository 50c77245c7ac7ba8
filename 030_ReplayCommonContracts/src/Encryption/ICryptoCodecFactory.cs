/*
 * Builds a crypto codec from a key given as bytes.
 */
using System.Collections.Generic;

namespace Replay.Common.Contracts.Encryption
{
    public interface ICryptoCodecFactory
    {
        ICryptoCodec Create(IEnumerable<byte> key);
    };
}
