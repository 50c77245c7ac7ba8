/*
 * Base type for repository corruption errors. BadRecordsFoundException,
 * InvalidReferenceCountsException and OverlappedRecordsException derive from it, so one catch of
 * this type covers those three. Each constructor only forwards to ReplayException.
 */
#region

using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

#endregion

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class RepositoryCorruptionException : ReplayException
    {
        public RepositoryCorruptionException()
        {
        }

        public RepositoryCorruptionException(string message) : base(message)
        {
        }

        public RepositoryCorruptionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        protected RepositoryCorruptionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
