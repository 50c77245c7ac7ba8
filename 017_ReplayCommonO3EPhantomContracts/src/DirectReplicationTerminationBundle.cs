namespace Replay.Common.O3E.Phantom.Contracts
{
    using System.Threading;

    /// <summary>
    /// Signals between a direct replication and the one who stops it: a stop was requested, and
    /// the replication has ended.
    /// </summary>
    public class DirectReplicationTerminationBundle
    {
        public DirectReplicationTerminationBundle()
        {
            ReplicationTerminationRequested = new ManualResetEvent(false);
            ReplicationTerminationCompleted = new ManualResetEvent(false);
        }

        public ManualResetEvent ReplicationTerminationRequested { get; private set; }

        public ManualResetEvent ReplicationTerminationCompleted { get; private set; }
    }
}
