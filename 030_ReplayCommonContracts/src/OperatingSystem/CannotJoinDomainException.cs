/*
 * Exception type derived from ReplayException with no members of its own; each constructor passes
 * its arguments unchanged to the base constructor with the same signature.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.OperatingSystem
{
    [Serializable]
    public class CannotJoinDomainException : ReplayException
    {
        public CannotJoinDomainException(string message)
            : base(message)
        {
        }

        public CannotJoinDomainException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public CannotJoinDomainException()
        {    
        }

        /// <summary>
        /// The runtime serializer calls this to rebuild the exception from stored data; without it,
        /// deserializing this [Serializable] type fails.
        /// </summary>
        protected CannotJoinDomainException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
