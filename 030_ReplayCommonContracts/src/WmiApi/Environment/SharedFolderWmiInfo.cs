/*
 * Shared folder record with a local path and a numeric availability type. IsScaleOut is true only
 * when that type equals 2.
 */
using System;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public sealed class SharedFolderWmiInfo
    {
        private const uint ScaleOutAvailabilityType = 2;

        public string LocalPath { get; set; }
        public uint AvailabilityType { get; set; }

        public bool IsScaleOut
        {
            get { return AvailabilityType == ScaleOutAvailabilityType; }
        }
    }
}
