/*
 * A disposable change set whose changes come back as ulong pairs.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;
    using System.Collections.Generic;

    public interface ISnapshotChangeSet : IDisposable
    {
        IList<Tuple<ulong, ulong>> GetChanges();
    }
}
