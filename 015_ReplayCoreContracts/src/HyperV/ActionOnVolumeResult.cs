/*
 * Records the outcome of an action on one volume.
 */
using System;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Core.Contracts.HyperV
{
    public class ActionOnVolumeResult
    {
        public VolumeName VolumeName { get; set; }

        /// <summary>
        /// Derived from Exception: with no exception set the result is true, and once any exception
        /// is set it is false.
        /// </summary>
        public bool IsActionSucceeded
        {
            get { return Exception == null; }
        }

        public Exception Exception { get; set; }
    }
}
