using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
    /// <summary>
    /// Represents exception that is thrown when in called Azure method requested resource is not found.
    /// </summary>
    [Serializable]
    public class WindowsAzureResourceNotFoundException : Exception
    {
        /// <summary>
        /// Without a message, Exception supplies its default text.
        /// </summary>
        public WindowsAzureResourceNotFoundException()
        {    
        }

        public WindowsAzureResourceNotFoundException(string message)
            : base(message)
        {
        }

        public WindowsAzureResourceNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so the exception can be rebuilt when it is deserialized across a boundary.
        /// </summary>
        protected WindowsAzureResourceNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
