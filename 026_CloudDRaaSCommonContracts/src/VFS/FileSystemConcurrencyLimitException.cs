/*
 * Serializable exception raised when a file system concurrency limit is hit. Like
 * TransferExecutionException, it offers the empty, message, message-plus-inner and serialization
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.VFS
{
    [Serializable]
    public class FileSystemConcurrencyLimitException : Exception
    {
        public FileSystemConcurrencyLimitException()
        {
        }

        public FileSystemConcurrencyLimitException(string message)
            : base(message)
        {
        }

        public FileSystemConcurrencyLimitException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Runs when the exception is deserialized and restores the fields of the base Exception.
        /// </summary>
        protected FileSystemConcurrencyLimitException(SerializationInfo serializationInfo,
            StreamingContext streamingContext) : base(serializationInfo, streamingContext)
        {
        }

        /// <summary>
        /// The class adds no fields of its own, so this only passes the call to the base
        /// implementation.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
