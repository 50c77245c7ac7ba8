/*
 * Three ushort enums describe a storage-space virtual disk's access mode, name format and usage;
 * each starts at Unknown = 0 and numbers the rest by position.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum VirtualDiskAccess : ushort
    {
        Unknown = 0,
        Readable,
        Writeable,
        ReadWrite,
        WriteOnce
    }

    /// <summary>
    /// Positional numbering runs Other = 1 through T10Vid = 11, so inserting a member shifts every
    /// later number.
    /// </summary>
    public enum VirtualDiskNameFormat : ushort
    {
        Unknown = 0,
        Other,
        Vpd83Naa6,
        Vpd83Naa5,
        Vpd83Type2,
        Vpd83Type1,
        Vpd83Type0,
        Snvm,
        NodeWwn,
        Naa,
        Eui64,
        T10Vid
    }

    /// <summary>
    /// Here Other is 1 and Sparing is 17; reordering any member changes the values of all members
    /// after it.
    /// </summary>
    public enum VirtualDiskUsage : ushort
    {
        Unknown = 0,
        Other,
        Unrestricted,
        ComputerSystem,
        DeltaReplicaContainer,
        MigrationServices,
        LocalReplicationSource,
        RemoteReplicationSource,
        LocalReplicationTarget,
        RemoteReplicationTarget,
        LocalReplicationSourceOrTarget,
        RemoteReplicationSourceOrTarget,
        DeltaReplicationTarget,
        ElementComponent,
        PoolContributor,
        VolumeMember,
        VirtualDiskMember,
        Sparing
    }
}
