/*
 * Signals a repository integrity error. It sits directly under ReplayException, separate from
 * RepositoryCorruptionException, so handlers for corruption do not catch it. Its constructors add
 * no state.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class RepositoryIntegrityErrorException : ReplayException
    {
        public RepositoryIntegrityErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public RepositoryIntegrityErrorException(string message) : base(message)
        {
        }

        public RepositoryIntegrityErrorException()
        {
        }

        protected RepositoryIntegrityErrorException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
