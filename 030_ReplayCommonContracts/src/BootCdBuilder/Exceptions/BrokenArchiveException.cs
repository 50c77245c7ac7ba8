/*
 * Carries only a message and an optional inner exception, both passed straight to ReplayException;
 * it adds no fields, so serialization needs nothing beyond the base.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class BrokenArchiveException : ReplayException
    {
        public BrokenArchiveException()
        {
        }

        public BrokenArchiveException(string message)
            : base(message)
        {
        }

        public BrokenArchiveException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used when deserializing; without it a serialized instance of this type cannot be
        /// recreated.
        /// </summary>
        protected BrokenArchiveException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
