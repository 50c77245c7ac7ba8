using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance
{
    /// <summary>
    ///     Represents generic MSFT exception
    /// </summary>
    [Serializable]
    public class MsftException : Exception
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="MsftException"/> class.
        /// </summary>
        public MsftException()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MsftException"/> class.
        /// </summary>
        /// <param name="message">Exception explanation message.</param>
        /// <param name="baseException">Parent Exception</param>
        public MsftException(string message, Exception baseException)
            : base(message, baseException)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MsftException"/> class.
        /// </summary>
        /// <param name="message">Exception explanation message.</param>
        public MsftException(string message)
            : base(message)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="MsftException"/> class.
        /// </summary>
        protected MsftException(SerializationInfo serializationInfo, StreamingContext context)
            : base(serializationInfo, context)
        {
        }

    }
}
