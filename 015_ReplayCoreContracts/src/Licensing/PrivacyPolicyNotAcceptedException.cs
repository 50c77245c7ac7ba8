using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Licensing
{
    /// <summary>
    /// <para>
    /// Exception thrown when core handles manifest request without privacy policy accepted.
    /// </para>
    /// </summary>
    [Serializable]
    public class PrivacyPolicyNotAcceptedException : ReplayException
    {
        /// <summary>
        /// Raised when the core handles a manifest request before the privacy policy has been
        /// accepted. The protected constructor lets the exception cross serialization boundaries.
        /// </summary>
        public PrivacyPolicyNotAcceptedException() { }

        public PrivacyPolicyNotAcceptedException(string message) : base(message) { }

        public PrivacyPolicyNotAcceptedException(string message, Exception inner) : base(message, inner) { }

        protected PrivacyPolicyNotAcceptedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
