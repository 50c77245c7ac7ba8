namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts;

    /// <summary>
    /// Exception thrown when a recovery point is not found.
    /// </summary>
    [Serializable]
    public class RecoveryPointNotFoundException : ReplayObjectNotFoundException
    {
        /// <summary>Initializes a new instance of the RecoveryPointNotFoundException class.</summary>
        public RecoveryPointNotFoundException(string message) : base(message)
        {
        }

        /// <summary>Initializes a new instance of the RecoveryPointNotFoundException class.</summary>
        public RecoveryPointNotFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RecoveryPointNotFoundException class with serialized data.
        /// </summary>
        protected RecoveryPointNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
