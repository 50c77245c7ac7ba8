/*
 * Offers the same four constructors as its sibling exceptions, in a different order that changes
 * nothing; each delegates to ReplayException and the class keeps no state of its own.
 */
using Replay.Common.Contracts;
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class InstallationCorruptedException : ReplayException
    {
        public InstallationCorruptedException(string message)
            : base(message)
        {
        }

        public InstallationCorruptedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public InstallationCorruptedException()
        {
        }

        /// <summary>
        /// Exception implements ISerializable, so deserializing an instance of this type goes
        /// through this constructor.
        /// </summary>
        protected InstallationCorruptedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
