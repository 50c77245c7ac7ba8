/*
 * Serializable exception for transfer failures, with the usual empty, message and
 * message-plus-inner constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Transfer
{
    [Serializable]
    public class TransferExecutionException : Exception
    {
        public TransferExecutionException()
        { }

        public TransferExecutionException(string message)
            : base(message)
        { }

        public TransferExecutionException(string message, Exception innerException)
            : base(message, innerException)
        { }

        /// <summary>
        /// Lets the [Serializable] exception be rebuilt from serialized data, leaving all the work
        /// to Exception.
        /// </summary>
        protected TransferExecutionException(SerializationInfo serializationInfo, StreamingContext streamingContext)
            : base(serializationInfo, streamingContext)
        { }
    }
}
