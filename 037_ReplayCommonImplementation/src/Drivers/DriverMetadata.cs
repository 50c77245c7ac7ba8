using System;
using System.Runtime.InteropServices;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Structure to the driver data to the disk (signature checked)
    /// where is it going to be saved
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Unicode)]
    public struct DriverMetadata
    {
        /// <summary>
        /// Maximum length of log file path.
        /// </summary>
        public const uint MaxLogFilePath = 128;

        /// <summary>
        /// Sequential layout with 4-byte packing; the field order must match the on-disk record.
        /// </summary>
        public uint Checksum;
        public uint Signature;
        public uint Version;
        public uint Epoch;
        public uint Flags;
        public Guid DeviceGuid;

        /// <summary>
        /// Marshalled as an inline UTF-16 buffer of MaxLogFilePath
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)MaxLogFilePath)]
        public string LogPath;

        public uint RestoredEpoch;
        public uint PreviousEpoch;
    }
}
