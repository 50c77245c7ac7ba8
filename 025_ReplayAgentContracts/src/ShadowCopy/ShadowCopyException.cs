/*
 * Exception for shadow copy failures that carries a retryable flag and a failure text beside the
 * message. Constructors that take an inner exception do not chain it directly. Instead they wrap
 * its message and stack trace, built by BuildExceptionMessage, in a new ReplayException.
 * GetObjectData and the serialization constructor round-trip both extra fields under the keys
 * retryable and failure.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using Replay.Common.Contracts;

namespace Replay.Agent.Contracts.ShadowCopy
{
    [Serializable]
    public class ShadowCopyException : ReplayException
    {
        private readonly bool _isRetryable;
        private readonly string _failure;

        public ShadowCopyException()
        {
        }

        public ShadowCopyException(string message) : base(message)
        {
        }

        public ShadowCopyException(string message, string failure) : base(message)
        {
            _failure = failure;
        }

        /// <summary>
        /// Failure takes the inner exception's own message, while the chained inner exception holds
        /// that message plus its stack trace.
        /// </summary>
        public ShadowCopyException(string message, Exception innerException) :
            base(message, new ReplayException(BuildExceptionMessage(innerException)))
        {
            _failure = innerException.Message;
        }

        public ShadowCopyException(string message, bool isRetryable, string failure) : base(message)
        {
            _isRetryable = isRetryable;
            _failure = failure;
        }

        public ShadowCopyException(string message, Exception innerException, bool isRetryable, string failure) :
            base(message, new ReplayException(BuildExceptionMessage(innerException)))
        {
            _isRetryable = isRetryable;
            _failure = failure;
        }

        /// <summary>
        /// Obsolete with the error flag set blocks calls from code but still lets the serialization
        /// runtime invoke this constructor through reflection.
        /// </summary>
        [Obsolete("This ctor is for serialiation only", true)]
        protected ShadowCopyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _isRetryable = info.GetBoolean("retryable");
            // A payload without a failure key makes GetString throw SerializationException, which
            // is caught so Failure becomes the literal Undefined.
            try
            {
                _failure = info.GetString("failure");
            }
            catch (SerializationException)
            {
                _failure = "Undefined"; // in case failure key doesn't exist in serialized data
            }
        }

        public virtual bool IsRetryableError
        {
            get { return _isRetryable; }
        }

        public string Failure
        {
            get { return _failure; }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("retryable", _isRetryable);
            info.AddValue("failure", _failure);
        }

        /// <summary>
        /// A null exception gives an empty string. Otherwise the result is the message, a dashed
        /// separator ending in CRLF, then the stack trace, which is null for an exception that was
        /// never thrown, so nothing is appended in that case.
        /// </summary>
        private static string BuildExceptionMessage(Exception exception)
        {
            if (exception == null)
            {
                return string.Empty;
            }

            var message = new StringBuilder();

            message.Append(exception.Message);

            message.Append("-----------------------------\r\n");
            message.Append(exception.StackTrace);

            return message.ToString();
        }
    }
}
