/*
 * Exception type for failed domain validation, derived from ReplayException. Each constructor only
 * forwards its arguments to the base, including the protected one used for deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.AD
{
    [Serializable]
    public class DomainValidationException : ReplayException
    {
        public DomainValidationException()
        { }

        public DomainValidationException(string message) : base(message)
        { }

        public DomainValidationException(string message, Exception innerException) : base(message, innerException)
        { }

        protected DomainValidationException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
