namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    /// <summary>RecoveryPointChainIsNotFullException</summary>
    [Serializable]
    public class RecoveryPointChainIsNotFullException : ReplayException
    {
        /// <summary>Initializes a new instance of the RecoveryPointChainIsNotFullException class.</summary>
        public RecoveryPointChainIsNotFullException()
        {
        }

        /// <summary>Initializes a new instance of the RecoveryPointChainIsNotFullException class.</summary>
        public RecoveryPointChainIsNotFullException(string message) : base(message)
        {
        }

        /// <summary>Initializes a new instance of the RecoveryPointChainIsNotFullException class.</summary>
        public RecoveryPointChainIsNotFullException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RecoveryPointChainIsNotFullException class with serialized data.
        /// </summary>
        protected RecoveryPointChainIsNotFullException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
