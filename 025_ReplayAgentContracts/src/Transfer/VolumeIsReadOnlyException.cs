/*
 * Exception for a read-only volume that adds no state of its own, so the protected constructor
 * only passes the serialization data on to ReplayException.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Agent.Contracts.Transfer
{
    [Serializable]
    public class VolumeIsReadOnlyException : ReplayException
    {
        public VolumeIsReadOnlyException(string message) : base(message)
        {
        }

        public VolumeIsReadOnlyException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public VolumeIsReadOnlyException()
        {
        }

        protected VolumeIsReadOnlyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
