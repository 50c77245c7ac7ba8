using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Replication
{
    /// <summary>
    /// Exception that is generated when a pairing state is invalid.
    /// </summary>
    [Serializable]
    public class InvalidPairingStateException : ReplayException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The message describing the reason for the exception.</param>
        public InvalidPairingStateException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Construction for serialization only.
        /// </summary>
        [Obsolete("This ctor is for serialiation only", true)]
        protected InvalidPairingStateException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
