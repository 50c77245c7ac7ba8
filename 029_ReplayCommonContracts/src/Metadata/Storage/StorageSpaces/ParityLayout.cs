/*
 * Parity layouts as ushort; no member is zero.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum ParityLayout : ushort
    {
        NonRotatedParity = 1,
        RotatedParity = 2,
    }
}
