/*
 * Flags as ushort; All is Thin | Fixed, 1 | 2 = 3.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    using global::System;

    [Flags]
    public enum SupportedProvisioningTypes : ushort
    {
        Unknown = 0,
        Thin = 0x1,
        Fixed = 0x2,
        All = Thin | Fixed,
    }
}
