/*
 * Transfer failure exception. The constructor that takes only an inner exception builds its
 * message from the first inner error and adds a count suffix for aggregates.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Localization.Base.Contracts;

namespace Replay.Agent.Contracts.Transfer
{
    [Serializable]
    public class TransferFailedException : ReplayException
    {
        /// <summary>
        /// The given exception is still chained as the inner exception; only the message is derived
        /// from it.
        /// </summary>
        public TransferFailedException(Exception innerException) :
            base(GetMessageFromInnerException(innerException), innerException)
        {
        }

        public TransferFailedException(string message) : base(message)
        {
        }

        public TransferFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [Obsolete("This ctor is for serialiation only", true)]
        protected TransferFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// For a plain exception the text is The transfer failed: 'msg'. For an AggregateException,
        /// its InnerException supplies the quoted message. With three inner exceptions the suffix
        /// reads and 3 more exception(s), using the full count, while a single inner exception adds
        /// no suffix.
        /// </summary>
        private static string GetMessageFromInnerException(Exception innerException)
        {
            var aggregatedException = innerException as AggregateException;
            var firstExceptionMessage = aggregatedException == null
                ? innerException.Message
                : aggregatedException.InnerException.Message;

            var additionalMessage = aggregatedException != null && aggregatedException.InnerExceptions.Count > 1
                ? SafeFormatter.Format(
                    CultureInfo.InvariantCulture, " and {0} more exception(s)", aggregatedException.InnerExceptions.Count)
                : string.Empty;

            return SafeFormatter.Format(
                CultureInfo.InvariantCulture, "The transfer failed: '{0}'{1}", firstExceptionMessage, additionalMessage);
        }
    }
}
