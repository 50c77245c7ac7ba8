/*
 * No explicit values: LegacyBios is 0 and so the default, while Unknown is 2.
 */
namespace Replay.Common.Contracts.Metadata.System
{
    public enum BiosType
    {
        LegacyBios,
        UnifiedExtensibleFirmwareInterface,
        Unknown
    }
}
