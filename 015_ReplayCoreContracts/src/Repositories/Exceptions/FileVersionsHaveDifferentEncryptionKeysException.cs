/*
 * Raised when file versions carry different encryption keys. It derives straight from
 * ReplayException, not from RepositoryCorruptionException, and adds no state. Every constructor,
 * including the protected deserialization one, only forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Repositories.Exceptions
{
    [Serializable]
    public class FileVersionsHaveDifferentEncryptionKeysException : ReplayException
    {
        public FileVersionsHaveDifferentEncryptionKeysException()
        {
        }

        public FileVersionsHaveDifferentEncryptionKeysException(string message) : base(message)
        {
        }

        public FileVersionsHaveDifferentEncryptionKeysException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected FileVersionsHaveDifferentEncryptionKeysException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
