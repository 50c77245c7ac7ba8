/*
 * Exception for a failed protection validation, built on ReplayException with message,
 * inner-exception, parameterless and deserialization constructors.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Protection
{
    [Serializable]
    public class ProtectionValidationFailedException : ReplayException
    {
        public ProtectionValidationFailedException(string message) : base(message)
        {
        }

        public ProtectionValidationFailedException(string message, Exception innerException) : base(message,
            innerException)
        {
        }

        public ProtectionValidationFailedException()
        {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo during deserialization; a Serializable
        /// exception type needs this constructor.
        /// </summary>
        protected ProtectionValidationFailedException(SerializationInfo info, StreamingContext context) : base(info,
            context)
        {
        }
    }
}
