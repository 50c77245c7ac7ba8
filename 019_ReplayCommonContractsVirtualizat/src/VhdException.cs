/*
 * Exception for VHD errors, with the four standard constructors of a serializable exception.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization
{
    [Serializable]
    public class VhdException : Exception
    {
        public VhdException(string message) : base(message)
        {
        }
        
        public VhdException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        public VhdException()
        {
        }

        /// <summary>
        /// Lets the runtime rebuild the exception when it is deserialized.
        /// </summary>
        protected VhdException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
