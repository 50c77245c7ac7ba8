using System;

namespace Replay.Core.Contracts.Licensing
{
    /// <summary>
    /// <para>
    /// Event arguments containing data about license key changes.
    /// </para>
    /// </summary>
    public class LicenseKeyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Carries the group key that is now in effect.
        /// </summary>
        public LicenseKeyChangedEventArgs(string newGroupKey)
        {
            this.NewGroupKey = newGroupKey;
        }

        public string NewGroupKey { get; private set; }
    }
}
