/*
 * A ReplayException subtype without fields or logic; its constructors forward message and inner
 * exception to the base, letting handlers catch it by type alone.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class InfParsingException : ReplayException
    {
        public InfParsingException()
        {
        }

        public InfParsingException(string message)
            : base(message)
        {
        }

        public InfParsingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserializers call this to rebuild the instance; the base restores its message and inner
        /// exception.
        /// </summary>
        protected InfParsingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
