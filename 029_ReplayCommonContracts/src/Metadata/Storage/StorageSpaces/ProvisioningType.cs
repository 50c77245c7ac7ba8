/*
 * Provisioning types as ushort, with Unknown as zero.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum ProvisioningType : ushort
    {
        Unknown = 0,
        Thin = 1,
        Fixed = 2,
    }
}
