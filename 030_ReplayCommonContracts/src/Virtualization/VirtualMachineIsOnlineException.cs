namespace Replay.Common.Contracts.Virtualization
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Exception for case when VM is online but was expected to be offline (like during update of configuration file).
    /// </summary>
    [Serializable]
    public class VirtualMachineIsOnlineException : ReplayException
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachineIsOnlineException"/> class.
        /// </summary>
        public VirtualMachineIsOnlineException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachineIsOnlineException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public VirtualMachineIsOnlineException(string message) : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachineIsOnlineException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The inner exception.</param>
        public VirtualMachineIsOnlineException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMachineIsOnlineException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext"></see> that contains contextual information about the source or destination.</param>
        protected VirtualMachineIsOnlineException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
