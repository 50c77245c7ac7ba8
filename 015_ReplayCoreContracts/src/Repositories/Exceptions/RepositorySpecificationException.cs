/*
 * Reports a problem with a repository specification. Its constructors forward to ReplayException.
 * The parameterless one passes an empty string as the message rather than using the base's
 * parameterless constructor.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class RepositorySpecificationException : ReplayException
    {
        public RepositorySpecificationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        public RepositorySpecificationException()
            : base(string.Empty)
        {
        }

        public RepositorySpecificationException(string ex)
            : base(ex)
        {
        }

        protected RepositorySpecificationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
