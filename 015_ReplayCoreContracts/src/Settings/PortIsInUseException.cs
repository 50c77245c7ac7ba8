/*
 * Defines a serializable ReplayException subtype for a port that is already in use, with the usual
 * set of exception constructors.
 */
using System;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Settings
{
    /// <summary>
    /// Exception used to signal that port is in use.
    /// </summary>
    [Serializable]
    public class PortIsInUseException : ReplayException
    {
        public PortIsInUseException()
        {
        }

        public PortIsInUseException(string message) : base(message)
        {
        }

        public PortIsInUseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// The runtime calls this constructor when it rebuilds the exception from serialized data.
        /// </summary>
        protected PortIsInUseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
