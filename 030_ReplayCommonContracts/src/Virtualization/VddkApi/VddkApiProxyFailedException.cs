namespace Replay.Common.Contracts.Virtualization.VddkApi
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Common.VddkApi.Contracts.Exceptions;

    /// <summary>
    /// The VDDK API proxy service failed exception.
    /// </summary>
    [Serializable]
    public class VddkApiProxyFailedException : VddkApiOperationFailedException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiProxyFailedException"/> class.
        /// </summary>
        public VddkApiProxyFailedException() : base(string.Empty, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiProxyFailedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public VddkApiProxyFailedException(string message) : base(message, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiProxyFailedException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public VddkApiProxyFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VddkApiProxyFailedException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"></see> that contains contextual information about the source or destination.</param>
        protected VddkApiProxyFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
