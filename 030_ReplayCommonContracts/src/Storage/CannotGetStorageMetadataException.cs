/*
 * Exception for storage metadata failures with no state of its own; the message constructors
 * forward to ReplayException, and the parameterless and protected ones are grouped as the members
 * serialization needs.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Storage
{
    [Serializable]
    public class CannotGetStorageMetadataException : ReplayException
    {
        public CannotGetStorageMetadataException(string message) : base(message) { }
        public CannotGetStorageMetadataException(string message, Exception innerException) : base(message, innerException) { }

        #region Serialization stuff

        public CannotGetStorageMetadataException() { }
        protected CannotGetStorageMetadataException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        #endregion
    }
}
