/*
 * Lists the commands CommandParser can map a token to, with Unknown as the default for unmatched
 * tokens.
 */
namespace Replay.Quanevex.Commands
{
    public enum QuanevexCommand
    {
        Unknown, ListAgents, ListRecoveryPoints, ListMounts, Mount, Unmount, WriteGrubEntry, Rollback, Snapshot,
        RollbackSnapshot, SnapshotAgent, RollbackSnapshotAgent , ListSnapshotAgent
    }
}
