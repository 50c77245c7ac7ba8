/*
 * Exception derived from ReplayException that marks a BIOS type mismatch during rollback; it adds
 * no data and only forwards the standard constructors.
 */
namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    using Common.Contracts;

    [Serializable]
    public class BiosTypesDoesNotMatchException : ReplayException
    {
        public BiosTypesDoesNotMatchException()
        {
        }

        public BiosTypesDoesNotMatchException(string message)
            : base(message)
        {
        }

        public BiosTypesDoesNotMatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization is left entirely to the base class.
        /// </summary>
        protected BiosTypesDoesNotMatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
