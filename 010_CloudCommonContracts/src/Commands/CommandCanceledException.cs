/*
 * An exception for a canceled command, derived from InvalidOperationException so that handlers for
 * that type also catch it.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Commands
{
    [Serializable]
    public class CommandCanceledException : InvalidOperationException
    {
        /// <summary>
        /// Uses the localized already-canceled text as the message when no message is given.
        /// </summary>
        public CommandCanceledException()
            : this(Localization.CommandWasAlreadyCanceled)
        {
        }

        public CommandCanceledException(string message) : base(message)
        {
        }

        public CommandCanceledException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed so the exception can be rebuilt by runtime serialization.
        /// </summary>
        protected CommandCanceledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
