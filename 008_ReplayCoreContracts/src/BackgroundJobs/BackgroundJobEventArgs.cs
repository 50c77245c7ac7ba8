/*
 * Carries a BackgroundJobInfo to event handlers; Info is set once, by the constructor.
 */
using System;

namespace Replay.Core.Contracts.BackgroundJobs
{
    public class BackgroundJobEventArgs : EventArgs
    {
        public BackgroundJobEventArgs(BackgroundJobInfo info)
        {
            Info = info;
        }

        public BackgroundJobInfo Info { get; private set; }
    }
}
