/*
 * String constants naming Hyper-V virtual system types. Because they are const, each value is
 * copied into calling assemblies when those are compiled. Changing a value therefore takes effect
 * in a caller only after that caller is rebuilt.
 */
namespace Replay.Common.Contracts.HyperV.Protection.V2012
{
    public static class VirtualSystemTypeNames
    {
        public const string Realized = "Microsoft:Hyper-V:System:Realized";

        public const string Planned = "Microsoft:Hyper-V:System:Planned";

        /// <summary>
        /// The snapshot names share the Microsoft:Hyper-V:Snapshot: prefix, and the replica kinds
        /// extend it with Replica:.
        /// </summary>
        public const string SnapshotRealized = "Microsoft:Hyper-V:Snapshot:Realized";

        public const string SnapshotRecovery = "Microsoft:Hyper-V:Snapshot:Recovery";

        public const string SnapshotPlanned = "Microsoft:Hyper-V:Snapshot:Planned";

        public const string SnapshotMissing = "Microsoft:Hyper-V:Snapshot:Missing";

        public const string SnapshotReplicaStandard = "Microsoft:Hyper-V:Snapshot:Replica:Standard";

        public const string SnapshotReplicaConsistent = "Microsoft:Hyper-V:Snapshot:Replica:ApplicationConsistent";

        public const string SnapshotPlannedFailover = "Microsoft:Hyper-V:Snapshot:Replica:PlannedFailover";
    }
}
