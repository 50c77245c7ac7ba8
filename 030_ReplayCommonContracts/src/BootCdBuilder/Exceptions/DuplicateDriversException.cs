/*
 * Adds nothing to ReplayException beyond a distinct type; each constructor hands its message and
 * inner exception to the base as given, without checks.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class DuplicateDriversException : ReplayException
    {
        public DuplicateDriversException()
        {
        }

        public DuplicateDriversException(string message)
            : base(message)
        {
        }

        public DuplicateDriversException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Exception implements ISerializable, so this constructor is the one used to recreate an
        /// instance after serialization.
        /// </summary>
        protected DuplicateDriversException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
