namespace Replay.Common.O3E.Phantom.Implementation
{
    using System;

    using Replay.Common.Containers.Contracts.Collections;
    using Replay.Common.Containers.Implementation.Collections;
    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;

    /// <summary>
    /// The changes between two snapshots as a bitmap of 8192-byte blocks; the engine's change set
    /// is released on dispose.
    /// </summary>
    public sealed class O3EChangeSet : IO3EChangeSet
    {
        private const ulong BlockSize = 8192;

        private readonly ISnapshotChangeSet _changeSet;

        /// <param name="changeSet">The engine's change set; its ranges are byte offsets and lengths.</param>
        /// <param name="size">Size in bytes of the image the changes cover.</param>
        public O3EChangeSet(ISnapshotChangeSet changeSet, ulong size, ulong startScid, ulong endScid, bool includeWritableChanges)
        {
            _changeSet = changeSet;
            StartScid = startScid;
            EndScid = endScid;
            IncludeWritableChanges = includeWritableChanges;

            var blocks = (size + BlockSize - 1) / BlockSize;
            var changes = new SparseBitmap(blocks, (uint)BlockSize);
            foreach (var range in changeSet.GetChanges())
            {
                if (range.Item2 == 0 || range.Item1 >= size)
                {
                    continue;
                }

                var first = range.Item1 / BlockSize;
                var last = Math.Min((range.Item1 + range.Item2 - 1) / BlockSize, blocks - 1);
                changes.SetRange(first, last - first + 1, true);
            }

            Changes = changes;
        }

        public ulong StartScid { get; private set; }

        public ulong EndScid { get; private set; }

        public bool IncludeWritableChanges { get; private set; }

        public IBitmap Changes { get; private set; }

        public void Dispose()
        {
            _changeSet.Dispose();
        }
    }
}
