/*
 * Event data that carries the new PrivacyPolicy; it is set in the constructor and cannot be set
 * from outside the class.
 */
using System;

namespace Replay.Core.Contracts.Licensing
{
    public class PrivacyPolicyChangedEventArgs : EventArgs
    {
        public PrivacyPolicyChangedEventArgs(PrivacyPolicy newPrivacyPolicy)
        {
            this.NewPrivacyPolicy = newPrivacyPolicy;
        }

        public PrivacyPolicy NewPrivacyPolicy { get; private set; }
    }
}
