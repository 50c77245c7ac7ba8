/*
 * Same numbers as ProvisioningType but a separate enum, so converting needs a cast.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum ProvisioningTypeDefault : ushort
    {
        Unknown = 0,
        Thin = 1,
        Fixed = 2,
    }
}
