/*
 * Reports that a repository is in use by another core. The type adds no state of its own. Its
 * constructors forward to ReplayException, with an empty string as the message when none is given.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class RepositoryUsedByAnotherCoreException : ReplayException
    {
        public RepositoryUsedByAnotherCoreException(string message, Exception exception)
            : base(message, exception)
        {
        }

        public RepositoryUsedByAnotherCoreException()
            : base(string.Empty)
        {
        }

        public RepositoryUsedByAnotherCoreException(string message)
            : base(message)
        {
        }

        protected RepositoryUsedByAnotherCoreException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
