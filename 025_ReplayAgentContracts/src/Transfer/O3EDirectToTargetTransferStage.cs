/*
 * Stages of an O3E direct-to-target transfer, with None as the default value.
 */
namespace Replay.Agent.Contracts.Transfer
{
    public enum O3EDirectToTargetTransferStage
    {
        None,
        CreatingSnapshotFile,
        Transferring,
        Finished,
    }
}
