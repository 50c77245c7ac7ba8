/*
 * Passes an array of record ids and a separate count to event handlers, and the constructor stores
 * both as given.
 */
using System;

namespace Replay.Core.Contracts.Repositories
{
    public class InvalidDedupeCacheEntriesEventArgs : EventArgs
    {
        public InvalidDedupeCacheEntriesEventArgs(UInt64[] recordIds, int count)
        {
            RecordIds = recordIds;
            Count = count;
        }

        public UInt64[] RecordIds { get; private set; }
        public Int32 Count { get; private set; }
    }
}
