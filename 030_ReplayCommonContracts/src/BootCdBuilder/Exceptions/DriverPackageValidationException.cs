/*
 * A type-only ReplayException: every constructor delegates to the matching base constructor and
 * the class declares no members, so its whole meaning lies in being caught by type.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class DriverPackageValidationException : ReplayException
    {
        public DriverPackageValidationException()
        {
        }

        public DriverPackageValidationException(string message)
            : base(message)
        {
        }

        public DriverPackageValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores state on deserialization; the base constructor reads back message and inner
        /// exception.
        /// </summary>
        protected DriverPackageValidationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
