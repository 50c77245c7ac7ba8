/*
 * Usage types as ushort, numbered 0 to 8 with no gaps; Unknown is the zero value.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum UsageType : ushort
    {
        Unknown = 0,
        Other = 1,
        Unrestricted = 2,
        ComputerSystem = 3,
        DeltaReplicaContainer = 4,
        MigrationServices = 5,
        LocalReplicationService = 6,
        RemoteReplicationService = 7,
        Sparing = 8,
    }
}
