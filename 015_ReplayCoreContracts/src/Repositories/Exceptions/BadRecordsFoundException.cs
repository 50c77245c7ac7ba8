/*
 * Signals bad records in a repository. Because it derives from RepositoryCorruptionException,
 * handlers for corruption catch it too. Each constructor passes straight to the base, including
 * the protected one that rebuilds it from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class BadRecordsFoundException : RepositoryCorruptionException
    {
        public BadRecordsFoundException()
        {
        }

        public BadRecordsFoundException(string message) : base(message)
        {
        }

        public BadRecordsFoundException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected BadRecordsFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
