/*
 * Exception for a failed remote call. The parameterless constructor falls back to a localized
 * default message, and the protected constructor lets the exception be rebuilt from serialized
 * data.
 */
namespace Cloud.Common.Contracts.OnPremiseApps.RemoteCalls
{
    using System;
	using System.Runtime.Serialization;

    /// <summary>
    /// Generic base exception class for remote server calls.
    /// </summary>
    [Serializable]
    public class RemoteCallFailedException : Exception
    {
        public RemoteCallFailedException()
            : this(Localization.RemoteApiCallFailed)
        {
        }

        public RemoteCallFailedException(string message)
            : base(message)
        {
        }

        public RemoteCallFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed by the Serializable pattern so the exception can cross serialization boundaries.
        /// </summary>
        protected RemoteCallFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
