/*
 * Exception for failed Azure storage operations, deriving directly from Exception rather than from
 * the cloud provider exception base.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents exception that is thrown when in Azure storage operation is failed.
    /// </summary>
    [Serializable]
    public class WindowsAzureStorageException : Exception
    {
        public WindowsAzureStorageException()
        {    
        }

        public WindowsAzureStorageException(string message)
            : base(message)
        {
        }

        public WindowsAzureStorageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor that lets the runtime rebuild this exception from serialized
        /// data, as the Serializable attribute requires.
        /// </summary>
        protected WindowsAzureStorageException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
