/*
 * Exception for a failure to enable archive log mode, built on ReplayException with the usual four
 * constructors.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Oracle.EnableArchiveLogMode
{
    [Serializable]
    public class UnableToEnableArchiveLogModeException : ReplayException
    {
        public UnableToEnableArchiveLogModeException() { }

        public UnableToEnableArchiveLogModeException(string message) : base(message) { }

        public UnableToEnableArchiveLogModeException(string message, Exception innerException) :
            base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor that rebuilds the exception from SerializationInfo; it is
        /// needed because the type is marked Serializable.
        /// </summary>
        protected UnableToEnableArchiveLogModeException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
        }
    }
}
