/*
 * Defines a serializable exception derived from ReplayException, whose message, inner-exception
 * and serialization constructors pass their arguments straight to the base class.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Implementation.RecoveryPoints
{
    [Serializable]
    public class VolumeImageAgentIsMissingException : ReplayException
    {
        public VolumeImageAgentIsMissingException(string message)
            : base(message)
        {
        }

        public VolumeImageAgentIsMissingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public VolumeImageAgentIsMissingException()
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data; Exception-derived serializable types need
        /// this constructor to be deserialized.
        /// </summary>
        protected VolumeImageAgentIsMissingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
