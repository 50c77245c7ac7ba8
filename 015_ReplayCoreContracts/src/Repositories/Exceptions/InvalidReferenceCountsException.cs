/*
 * Signals wrong reference counts as a kind of repository corruption, so handlers for
 * RepositoryCorruptionException also catch it. All four constructors forward their arguments to
 * that base without adding state.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class InvalidReferenceCountsException : RepositoryCorruptionException
    {
        public InvalidReferenceCountsException()
        {
        }

        public InvalidReferenceCountsException(string message) : base(message)
        {
        }

        public InvalidReferenceCountsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidReferenceCountsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
