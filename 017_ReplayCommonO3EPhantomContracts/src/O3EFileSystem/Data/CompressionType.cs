/*
 * Compression choices; the E_ names alias None and LZPS.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    public enum CompressionType
    {
        None,
        LZPS,
        LZPSBalanced,
        LZPSBest,
        E_COMPRESSION_NONE = None,
        E_COMPRESSION_LZ4 = LZPS
    }
}
