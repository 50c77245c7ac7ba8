namespace Replay.Common.O3E.Phantom.Contracts.Internal
{
    /// <summary>
    /// Snapshot ids linked to a snapshot file: its parent, child, base and writable snapshot.
    /// </summary>
    public class O3ELinkageInfo
    {
        public ulong ParentScid { get; set; }

        public ulong ChildScid { get; set; }

        public ulong BaseScid { get; set; }

        public ulong WritableScid { get; set; }
    }
}
