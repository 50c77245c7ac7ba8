/*
 * Defines RaidNotInstalledException, a serializable ReplayException for the RAID agent code. It
 * has the usual message, message-plus-inner-exception and parameterless constructors, plus the
 * protected SerializationInfo constructor that runtime deserialization calls.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Agent.Implementation.Raid
{
    /// <summary>
    /// Raid exception
    /// </summary>
    [Serializable]
    public class RaidNotInstalledException : ReplayException
    {
        public RaidNotInstalledException(string message)
            : base(message)
        {
        }

        public RaidNotInstalledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public RaidNotInstalledException()
        {
        }

        protected RaidNotInstalledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
