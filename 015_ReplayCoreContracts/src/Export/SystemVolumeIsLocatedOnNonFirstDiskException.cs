/*
 * A serializable exception with the standard constructor set and no extra state, named for a
 * system volume that sits on a disk other than the first.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;
using Replay.Localization.Base.Contracts;

namespace Replay.Core.Contracts.Export
{
    [Serializable]
    public class SystemVolumeIsLocatedOnNonFirstDiskException : ReplayException
    {
        public SystemVolumeIsLocatedOnNonFirstDiskException()
        {}

        public SystemVolumeIsLocatedOnNonFirstDiskException(string message) : base(message)
        {
        }

        public SystemVolumeIsLocatedOnNonFirstDiskException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores only the base exception state, since this class adds no fields to serialize.
        /// </summary>
        protected SystemVolumeIsLocatedOnNonFirstDiskException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
