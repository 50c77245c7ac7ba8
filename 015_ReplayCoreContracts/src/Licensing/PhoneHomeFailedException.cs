/*
 * Signals a failed phone-home exchange with the license portal, providing the standard exception
 * constructors on top of ReplayException.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
namespace Replay.Core.Contracts.Licensing
{
    [Serializable]
    public class PhoneHomeFailedException : ReplayException
    {
        public PhoneHomeFailedException()
        {
        }

        public PhoneHomeFailedException(string message)
            : base(message)
        {
        }

        public PhoneHomeFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Lets the runtime rebuild the exception when a serialized instance is deserialized.
        /// </summary>
        protected PhoneHomeFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
