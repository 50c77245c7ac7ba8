namespace Replay.Common.Contracts.PowerShellExecution
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Thrown when a powershell script fails to execute or executes with an error.
    /// </summary>
    [Serializable]
    public class PowerShellExecutionException : ReplayException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellExecutionException"/> class.
        /// </summary>
        public PowerShellExecutionException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellExecutionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public PowerShellExecutionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellExecutionException"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="innerException">The inner exception.</param>
        public PowerShellExecutionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerShellExecutionException"/> class. This is used for deserialization.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        protected PowerShellExecutionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
