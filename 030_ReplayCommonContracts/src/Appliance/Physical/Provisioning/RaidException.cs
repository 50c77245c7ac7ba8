using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Physical.Provisioning
{
    /// <summary>
    ///     Represents generic RAID provider exception
    /// </summary>
    [Serializable]
    public class RaidException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="RaidException"/> class.
        /// </summary>
        public RaidException()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="RaidException"/> class.
        /// </summary>
        /// <param name="message">Exception explanation message.</param>
        /// <param name="baseException">Parent Exception</param>
        public RaidException(string message, Exception baseException)
            : base(message, baseException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="RaidException"/> class.
        /// </summary>
        /// <param name="message">Exception explanation message.</param>
        public RaidException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="RaidException"/> class.
        /// </summary>
        protected RaidException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }
    }
}
