/*
 * A stateless ReplayException subtype; the message and inner exception given to any constructor go
 * to the base unchanged, so only the type sets it apart from its siblings.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.BootCdBuilder.Exceptions
{
    [Serializable]
    public class InstallationNotFoundException : ReplayException
    {
        public InstallationNotFoundException(string message)
            : base(message)
        {
        }

        public InstallationNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public InstallationNotFoundException()
        {
        }

        /// <summary>
        /// Deserializers call this constructor, and the base restores message and inner exception
        /// from the stored data.
        /// </summary>
        protected InstallationNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
