/*
 * Signals an invalid file collection and carries no data of its own. Its four constructors,
 * including the protected one for deserialization, pass their arguments unchanged to
 * ReplayException.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class InvalidFileCollectionException : ReplayException
    {
        public InvalidFileCollectionException()
        {
        }

        public InvalidFileCollectionException(string message) : base(message)
        {
        }

        public InvalidFileCollectionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected InvalidFileCollectionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
