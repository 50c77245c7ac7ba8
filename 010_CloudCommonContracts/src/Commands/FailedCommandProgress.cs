using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Commands
{
    [DataContract(Namespace = "http://contracts.example/v7/2016/03")]
    public class FailedCommandProgress : SimpleCommandProgress
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FailedCommandProgress"/> class.
        /// </summary>
        public FailedCommandProgress()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedCommandProgress" /> class.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public FailedCommandProgress(Exception exception)
        {
            // Only strings are kept, so the progress serializes without the exception type having
            // to be known to the reader. The exception must not be null.
            Message = exception.Message;
            ExceptionType = exception.GetType().FullName;
            Details = exception.ToString();
            // StackTrace is null for an exception that was never thrown.
            StackTrace = exception.StackTrace;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FailedCommandProgress"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="exception">The exception.</param>
        public FailedCommandProgress(string message, Exception exception)
        {
            // The caller's message replaces the exception's own message, while Details still
            // carries the full exception text.
            Message = message;
            ExceptionType = exception.GetType().FullName;
            Details = exception.ToString();
            StackTrace = exception.StackTrace;
        }

        /// <summary>
        /// Gets or sets the human-readable message.
        /// </summary>
        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the type of the exception.
        /// </summary>
        [DataMember]
        public string ExceptionType { get; set; }

        /// <summary>
        /// Gets or sets the exception details (subject to change).
        /// </summary>
        [DataMember]
        public string Details { get; set; }

        /// <summary>
        /// Gets or sets the stack trace.
        /// </summary>
        [DataMember]
        public string StackTrace { get; set; }
    }
}
