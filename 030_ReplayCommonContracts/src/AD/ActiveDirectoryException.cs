/*
 * Exception type for Active Directory failures, derived from ReplayException. Each constructor
 * only forwards its arguments to the base, including the protected one used to rebuild the
 * exception from serialized data.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.AD
{
    [Serializable]
    public class ActiveDirectoryException : ReplayException
    {
        public ActiveDirectoryException()
        { }

        public ActiveDirectoryException(string message) : base(message)
        { }

        public ActiveDirectoryException(string message, Exception innerException) : base(message, innerException)
        { }

        protected ActiveDirectoryException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
