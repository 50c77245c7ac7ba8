/*
 * Settable record of a logical disk's file system name, drive type and media type.
 */
using System;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    public class LogicalDiskInfo
    {
        public String FileSystem { get; set; }
        public DriveType DriveType { get; set; }
        public MediaType MediaType { get; set; }
    }
}
