using System;

namespace Replay.Core.Contracts.Licensing
{
    /// <summary>
    /// <para>
    /// Arguments of event occurs when polling interval of licensing changed.
    /// </para>
    /// </summary>
    public class PollingIntervalEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the new licensing polling interval; it is read-only after construction.
        /// </summary>
        public PollingIntervalEventArgs(TimeSpan interval)
        {
            this.Interval = interval;
        }

        /// <summary>
        /// <para>
        /// Gets new polling interval.
        /// </para>
        /// </summary>
        public TimeSpan Interval { get; private set; }
    }
}
